/*
 * Shows a six-week calendar grid where action schedule text can be typed for each day of one
 * person, or for the company or division codes, and saves or deletes those entries in the
 * database. Load fills the year and month combos, builds 42 day labels and text boxes in a table,
 * then DisplayCalender lays out the chosen month and fills saved text and holiday colours. Every
 * grid method maps a day to a cell by index = column + row * 7 and reads the day number back from
 * the label text. The shared flags m_bInitFlg and m_bChengeAns keep set-up from counting as edits
 * and drive the prompt on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// The caller sets SelectPersonCode and ToMounth before showing this form, because the Load
    /// handler reads both to pick the person and the first month shown.
    /// </summary>
    public class FrmActionCalendar : Form
    {
        // ロガー
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //行動予定内容のフィールド長
        private const int s_ActionSchdeuleLength = 30;

        #region インスタンス変数
        //表示中のフォームを操作するフラグ
        bool m_bInitFlg = true;

        //対象者が変更されているかのフラグ
        bool m_bChengeAns = false;

        //担当者コード
        private int m_SelectPorsonCode = 0;

        //表示月
        private int m_ToMounth = 0;
        #endregion

        #region プロパティ
        /// <summary>
        /// Person code whose schedule is shown. The company and division codes from CommonDefine
        /// show fixed names and hide the delete button instead of looking up a person.
        /// </summary>
        public int SelectPersonCode
        {
            get { return m_SelectPorsonCode; }
            set { m_SelectPorsonCode = value; }
        }

        /// <summary>
        /// Month 1 to 12 selected on load. It has to equal one of the month keys given to the month
        /// combo.
        /// </summary>
        public int ToMounth
        {
            get { return m_ToMounth; }
            set { m_ToMounth = value; }
        }
        #endregion

        // メンバー
        private List<Label> m_lblWeek = new List<Label>();

        /// <summary>
        /// The 42 day labels in grid order, filled once by InitCreatePage. A label with text marks
        /// a cell that holds a day of the shown month, and that text is the day number.
        /// </summary>
        private List<Label> m_lblDays = new List<Label>();

        /// <summary>
        /// One multiline text box per grid cell, with the same index as m_lblDays. The entries stay
        /// null until InitCreatePage creates them, so no grid method may run before it.
        /// </summary>
        private TextBox[] m_ActionText = new TextBox[42];

        /// <summary>
        /// Help window that is open now, or null. btnHelp_Click uses this to allow only one at a
        /// time.
        /// </summary>
        FrmHelp helpfrm = null;

        /// <summary>
        /// 行動予定のコンストラクタ
        /// </summary>
        public FrmActionCalendar()
        {
            // Builds only the designer controls. The calendar grid's text boxes are created later
            // by the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// 行動予定データ登録画面のロード
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void FrmActionCalendar_Load(object sender, EventArgs e)
        {
            //画面上の年月の初期化
            InitActionSchduleCombBox();

            //画面の初期化
            InitCreatePage();

            //画面上の表示の作成
            DisplayCalender();

            // 初期化終了
            m_bInitFlg = false;

            //フラグ初期化
            m_bChengeAns = false;
        }

        /// <summary>
        /// Prompts only when m_bChengeAns is set. The register and delete handlers clear that flag
        /// before calling Close, so a successful save closes without a question.
        /// </summary>
        private void FrmActionCalendar_FormClosing(object sender, FormClosingEventArgs e)
        {
            //質問終了フラグ
            if (m_bChengeAns && (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No))
            {
                // Cancelling keeps the form open with the unsaved text intact, and the return also
                // skips BackProcess.
                e.Cancel = true;
                return;

            }

            // Runs on every close that is not cancelled, whether it comes from the end button, a
            // save, a delete or the window frame.
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// データ入力ボタンの処理.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // Register flow: validate, confirm, open one connection and transaction, delete each
            // shown day's existing row, insert or update each shown day, then commit. An early
            // return at any step skips the commit, and the finally block closes the connection.
            IOActionScheduleData asdDB = new IOActionScheduleData();

            try
            {
                //入力項目チェック
                if (DispFeildCheck() == false) { return; }

                //追加を確認
                if (MessageBox.Show("行動予定を更新します、よろしいでしょうか？", "登録確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Declining the confirmation leaves the database and the change flag
                    // untouched.
                    return;
                }

                //初期設定
                asdDB.connect();
                // Both helpers get this same object by reference and return false on failure, so
                // the commit below is reached only when every shown day went through both passes.
                asdDB.beginTran();

                //行動予定データを削除する
                if (ActionSchduleDataDelete(ref asdDB) == false){ return; }

                //行動予定データを登録する
                if (ActionSchduleDataEntry(ref asdDB) == false) { return; }

                //フラグ初期化
                m_bChengeAns = false;

                //登録、コミット、終了メッセージ
                asdDB.commit();
                // m_bChengeAns is already cleared at this point, so the Close below passes
                // FormClosing without the unsaved-changes prompt.
                CommonMotions.EntryEndMessage("行動予定データ");

                //画面を閉じる
                this.Close();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. The user sees no message, and the form stays open
                // because Close is not reached.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // close runs on every path, including the early returns after validation or a
                // declined confirmation, when connect was never called.
                asdDB.close();
                asdDB = null;
            }
        }

        /// <summary>
        /// データ削除ボタンの処理.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // Deletes the whole shown month for this person with one statement built from the
            // combo keys, not day by day as the register path does. No connect or beginTran is
            // called first.
            IOActionScheduleData asdDB = new IOActionScheduleData();

            try
            {
                //本当に削除しますか
                if (MessageBox.Show("表示中のデータを削除します。", "削除確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                {
                    return;
                }

                //行動予定データを削除する
                string strSubKey = string.Format(" Where TargetYear = {0} " +
                    "And TargetMonth = {1} " +
                    "And PersonCode = {2}",
                    cmbActionYear.SelectedValue, cmbActionMonth.SelectedValue, m_SelectPorsonCode);
                
                // The where clause uses SelectedValue keys. For example, month 4 and person 12
                // give "Where TargetYear = <year key> And TargetMonth = 4 And PersonCode = 12". A
                // false result returns with the form left open.
                if(asdDB.DeleteAction(strSubKey, true) == false) { return; }

                //フラグ初期化
                m_bChengeAns = false;

                //登録、終了メッセージ
                CommonMotions.RemoveEndMessage("行動予定データ");

                //画面を閉じる
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                asdDB.close();
                asdDB = null;
            }
        }

        /// <summary>
        /// 終了ボタンの処理.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            //画面を閉じる
            this.Close();
        }

        /// <summary>
        /// 行動予定欄の変更イベント.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ActionText_TextChanged(object sender, EventArgs e)
        {
            //初期表示中はパス
            if (m_bInitFlg == true) { return; }
            // Any edit in a visible text box marks the month as changed. Text written while Load
            // runs is ignored through m_bInitFlg, and on later month switches DisplayCalender
            // clears the flag after refilling the boxes.
            m_bChengeAns = true;
        }

        /// <summary>
        /// 年度の変更イベント.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cmbActionYear_TextChanged(object sender, EventArgs e)
        {
            //初期表示中、年度が未入カの時はパス
            if (m_bInitFlg == true) { return; }
            // Redraws when the year changes, but only once the month combo also has text, because
            // DisplayCalender builds its date from both. InitActionSchduleCombBox blanks the
            // combos while m_bInitFlg still blocks this handler.
            if (this.cmbActionMonth.Text.Length != 0) { DisplayCalender(); }
        }

        /// <summary>
        /// 月度の変更イベント.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cmbActionMonth_TextChanged(object sender, EventArgs e)
        {
            //初期表示中、年度が未入カの時はパス
            if (m_bInitFlg == true) { return; }
            // Same rule as the year handler, with the two combos' roles swapped.
            if (this.cmbActionYear.Text.Length != 0) { DisplayCalender(); }
        }

        /// <summary>
        /// 年度月度の初期化
        /// </summary>
        private void InitActionSchduleCombBox()
        {
            // Fills the year combo with three years around the clock year and the month combo with
            // 1 to 12, then sets the year index and selects the month given by ToMounth. It must
            // run before InitCreatePage and DisplayCalender, which read these combos.
            try
            {
                //年度のアイテムを初期化する
                cmbActionYear.Items.Clear();
                cmbActionYear.Text = "";

                //表示用の年度を作成する
                List<KeyValuePair<int, string>> lstYearValue = new List<KeyValuePair<int, string>>();
                // i runs -1, 0, 1, so for a clock year Y the keys are Y-1, Y and Y+1. The texts
                // carry the 年 suffix that DisplayCalender later strips.
                for (int i = -1; i < 2; i++)
                {
                    int iYear = System.DateTime.Now.Year;
                    lstYearValue.Add(new KeyValuePair<int, string>(iYear + i, (iYear + i).ToString() + "年"));
                }

                //年度を表示する
                ComboBoxAction.InitDataSetCombBox(cmbActionYear, lstYearValue, true);
                // Selects position 1 of the combo as InitDataSetCombBox filled it. The TextChanged
                // this raises is turned away by m_bInitFlg.
                cmbActionYear.SelectedIndex = 1;

                //月度のアイテムを初期化する
                cmbActionMonth.Items.Clear();
                cmbActionMonth.Text = "";
                for (int i = 1; i <= 12; i++)
                {
                    cmbActionMonth.Items.Add(i.ToString() + "月");
                }

                //表示用の月度を作成する
                List<KeyValuePair<int, string>> lstMounthValue = new List<KeyValuePair<int, string>>();
                for (int i = 1; i < 13; i++)
                {
                    // Each key is the month number and each text is that number with 月. The rest
                    // of the form reads SelectedValue as the month number and Text as, for
                    // example, 4月.
                    lstMounthValue.Add(new KeyValuePair<int, string>(i, i.ToString() + "月"));
                }

                //月度を表示する
                ComboBoxAction.InitDataSetCombBox(cmbActionMonth, lstMounthValue, true);
                // Matched against those keys, so a ToMounth outside 1 to 12, including its default
                // 0, matches no key.
                cmbActionMonth.SelectedValue = m_ToMounth;
            }
            catch (Exception ex)
            {
                // A failure here is logged, and Load still goes on to InitCreatePage and
                // DisplayCalender with whatever the combos hold.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面の作成
        /// </summary>
        private void InitCreatePage()
        {
            // Must run exactly once per form, because each call appends the labels to the lists
            // again and creates 42 new text boxes. It also resolves the person name shown in the
            // header.
            IOMPersonInCharge pmipDB = new IOMPersonInCharge();

            try
            {
                //曜日ラベルのリスト化
                m_lblWeek.Add(lblWeek01);
                m_lblWeek.Add(lblWeek02);
                m_lblWeek.Add(lblWeek03);
                m_lblWeek.Add(lblWeek04);
                m_lblWeek.Add(lblWeek05);
                m_lblWeek.Add(lblWeek06);
                m_lblWeek.Add(lblWeek07);

                //日付ラベルのリスト化
                m_lblDays.Add(lblDay01);
                // Labels are added row by row, left to right, so list index = column + row * 7.
                // The designer puts lblDay01 to lblDay07 in table row 1, lblDay08 to lblDay14 in
                // row 3, and so on through the odd rows up to row 11.
                m_lblDays.Add(lblDay02);
                m_lblDays.Add(lblDay03);
                m_lblDays.Add(lblDay04);
                m_lblDays.Add(lblDay05);
                m_lblDays.Add(lblDay06);
                m_lblDays.Add(lblDay07);

                m_lblDays.Add(lblDay08);
                m_lblDays.Add(lblDay09);
                m_lblDays.Add(lblDay10);
                m_lblDays.Add(lblDay11);
                m_lblDays.Add(lblDay12);
                m_lblDays.Add(lblDay13);
                m_lblDays.Add(lblDay14);

                m_lblDays.Add(lblDay15);
                m_lblDays.Add(lblDay16);
                m_lblDays.Add(lblDay17);
                m_lblDays.Add(lblDay18);
                m_lblDays.Add(lblDay19);
                m_lblDays.Add(lblDay20);
                m_lblDays.Add(lblDay21);

                m_lblDays.Add(lblDay22);
                m_lblDays.Add(lblDay23);
                m_lblDays.Add(lblDay24);
                m_lblDays.Add(lblDay25);
                m_lblDays.Add(lblDay26);
                m_lblDays.Add(lblDay27);
                m_lblDays.Add(lblDay28);

                m_lblDays.Add(lblDay29);
                m_lblDays.Add(lblDay30);
                m_lblDays.Add(lblDay31);
                m_lblDays.Add(lblDay32);
                m_lblDays.Add(lblDay33);
                m_lblDays.Add(lblDay34);
                m_lblDays.Add(lblDay35);

                m_lblDays.Add(lblDay36);
                m_lblDays.Add(lblDay37);
                m_lblDays.Add(lblDay38);
                m_lblDays.Add(lblDay39);
                m_lblDays.Add(lblDay40);
                m_lblDays.Add(lblDay41);
                m_lblDays.Add(lblDay42);

                //初期化
                foreach (Label lblToClear in m_lblDays)
                {
                    // Every day label starts hidden. CreateNewCalender shows only the cells of the
                    // month being drawn.
                    lblToClear.TabIndex = 0;
                    lblToClear.Visible = false;
                }

                //行動予定欄を作成する
                for (int iRow = 0; iRow < 6; iRow++)
                {
                    // Six weeks of seven days give 42 cells. That is enough for any month: a
                    // 31-day month that starts on Saturday fills cells 6 to 36.
                    for (int iCol = 0; iCol < 7; iCol++)
                    {
                        //行動予定欄の領域確保
                        m_lblDays[iCol + (iRow * 7)].Text = "";
                        // The label text is cleared here, so no cell counts as a day until
                        // CreateNewCalender runs.
                        m_ActionText[iCol + (iRow * 7)] = new TextBox();

                        //テキストボックスの設定
                        m_ActionText[iCol + (iRow * 7)].BackColor = System.Drawing.Color.White;
                        m_ActionText[iCol + (iRow * 7)].Font = new System.Drawing.Font("ＭＳ 明朝",
                            9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                            ((byte)(128)));
                        m_ActionText[iCol + (iRow * 7)].ForeColor = System.Drawing.Color.Black;
                        m_ActionText[iCol + (iRow * 7)].Multiline = true;
                        // Names run from ASD0 to ASD41, matching the array index.
                        m_ActionText[iCol + (iRow * 7)].Name = string.Format("ASD{0}", ((iCol + (iRow * 7))));
                        // This TabIndex is temporary: ClearCalender resets it to the array index
                        // before each month is drawn.
                        m_ActionText[iCol + (iRow * 7)].TabIndex = iCol;
                        m_ActionText[iCol + (iRow * 7)].TabStop = true;
                        m_ActionText[iCol + (iRow * 7)].TextAlign = HorizontalAlignment.Left;
                        // The multiline 94 x 48 box lets several lines of schedule text show
                        // inside the 60-pixel table row.
                        m_ActionText[iCol + (iRow * 7)].Size = new System.Drawing.Size(94, 48);
                        // Hidden until CreateNewCalender shows the cells of the month.
                        m_ActionText[iCol + (iRow * 7)].Visible = false;
                        // Every box shares one handler that sets the unsaved-changes flag. Below,
                        // each box goes into table row 2 + row * 2, the even row under its day
                        // label. For example, index 10 is row 1, column 3, so it goes to cell (3,
                        // 4), under lblDay11 in row 3.
                        m_ActionText[iCol + (iRow * 7)].TextChanged += new EventHandler(ActionText_TextChanged);

                        //テーブルに行動予定欄を追加
                        CalenderTableLayout.Controls.Add(
                            m_ActionText[iCol + (iRow * 7)],
                            iCol, 2 + (iRow * 2));
                    }
                }

                //担当者の取得
                if (m_SelectPorsonCode == CommonDefine.s_CompanyActionCode)
                {
                    // These two codes skip the person master lookup. A fixed name is shown, the
                    // register button takes the delete button's place, and the delete button is
                    // hidden.
                    lblPersonName.Text = CommonDefine.s_CompanyActionName;
                    btnDataEntry.Location = new Point(btnDataDelete.Location.X, btnDataDelete.Location.Y);
                    btnDataDelete.Visible = false;
                }
                else if(m_SelectPorsonCode == CommonDefine.s_DivisionActionCode)
                {
                    lblPersonName.Text = CommonDefine.s_DivisionActionName;
                    btnDataEntry.Location = new Point(btnDataDelete.Location.X, btnDataDelete.Location.Y);
                    btnDataDelete.Visible = false;
                }
                else
                {
                    // Other codes read the person master by primary key. A failed select returns
                    // with the name left blank, and an empty result makes pipmLst[0] throw, which
                    // the catch below logs.
                    string strKey = pmipDB.CreatePrimarykeyString(m_SelectPorsonCode);
                    List<PersonInChargeMaster> pipmLst = new List<PersonInChargeMaster>();
                    if (pmipDB.SelectAction(strKey, ref pipmLst, true) == false)
                    {
                        return;
                    }
                    lblPersonName.Text = pipmLst[0].PersonName;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closed in finally, so the early return above also releases it.
                pmipDB.close();
                pmipDB = null;
            }
        }

        /// <summary>
        /// カレンダーの作成
        /// </summary>
        private void DisplayCalender()
        {
            // Decides how the month is coloured. It counts holiday master rows between the first
            // and last day of the chosen month and draws the grid with rule-based weekend colours
            // only when that count is zero. SetCalenderData then fills saved text and holiday
            // colours.
            IOMHolidayCalender hcmDB = new IOMHolidayCalender();

            try
            {        
                //対象月の開始と終了を求める
                DateTime dtStart = CommonMotions.cnvDate(cmbActionYear.Text.Replace("年", "")
                    + "/" + cmbActionMonth.Text.Replace("月", "") + "/1");
                
                // The first day of the next month minus one day gives the last day. For month 2 of
                // a leap year, day 1 of month 3 less one day is day 29 of month 2.
                DateTime dtEnd = dtStart.AddMonths(1);
                dtEnd = dtEnd.AddDays(-1);

                //カレンダーデータの存在を確認するSQLの作成
                string strSql = "SELECT Count(*) FROM HolidayCalenderMaster";
                // Dates go into the SQL through ToShortDateString and are parsed back with the
                // '%Y/%m/%d' pattern. The machine's short date format therefore has to be
                // year/month/day for the range to match.
                strSql = strSql + string.Format(" Where STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(Holiday)" +
                    " And DATE(Holiday) <= STR_TO_DATE('{1}','%Y/%m/%d')",
                    dtStart.ToShortDateString(), dtEnd.ToShortDateString());

                //カレンダーデータ数の取得
                ArrayList aryResult = new ArrayList();
                // The first column of the first row holds the COUNT(*). A failed read or no rows
                // leaves the grid as it was and does not clear the change flag.
                if (hcmDB.ExecuteReader(strSql, ref aryResult, true) == false) { return; }
                if (aryResult.Count == 0) { return; }

                //カレンダーがなければ作成する
                if (CommonMotions.cnvInt(((object[])aryResult[0])[0]) != 0)
                {
                    //カレンダーあり
                    CreateNewCalender(false);
                }
                else
                {
                    //カレンダーなし
                    CreateNewCalender(true);
                }

                //カレンダーに行動予定データを表示する
                SetCalenderData();

                //フラグ初期化
                m_bChengeAns = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                hcmDB.close();
                hcmDB = null;
            }
        }

        /// <summary>
        /// カレンダーの領域を削除
        /// </summary>
        private void ClearCalender()
        {
            // Resets all 42 cells so nothing from the previous month survives. Labels become
            // white, blank and hidden; boxes become white, blank and hidden, with the IME switched
            // on.
            try
            {
                //日付エリアの初期化
                for (int i = 0; i < m_lblDays.Count; i++)
                {
                    m_lblDays[i].BackColor = Color.White;
                    m_lblDays[i].Text = "";
                    m_lblDays[i].Visible = false;
                }

                //行動予定エリアの初期化
                for (int i = 0; i < m_ActionText.Length; i++)
                {
                    m_ActionText[i].BackColor = Color.White;
                    m_ActionText[i].ImeMode = ImeMode.On;
                    // Setting TabIndex to the index gives a left-to-right, top-to-bottom tab
                    // order. TabStop false keeps cells outside the month out of that order until
                    // CreateNewCalender turns them back on.
                    m_ActionText[i].TabIndex = i;
                    m_ActionText[i].TabStop = false;
                    // Clearing Text raises TextChanged, so after Load the change flag is set here
                    // and is cleared again by DisplayCalender once the month is drawn and filled.
                    m_ActionText[i].Text = "";
                    m_ActionText[i].Visible = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// カレンダーの作成
        /// </summary>
        private void CreateNewCalender(bool bNoneData)
        {
            // Lays out one month. The cell of day 1 is its weekday number, because DayOfWeek
            // counts Sunday as 0 and column 0 is the 日 column. Each later day takes the next
            // index.
            try
            {
                //カレンダエリアをクリアする
                ClearCalender();

                //対象年月
                string strTargetYear = cmbActionYear.SelectedValue.ToString();
                // Year and month come from SelectedValue here, the numeric keys, while
                // DisplayCalender and SetCalenderData strip the suffix from Text. Both sources
                // must name the same month.
                string strTargetMonth = cmbActionMonth.SelectedValue.ToString();

                //対象年月の月末日
                int iTargetDaysOfMonth
                    = System.DateTime.DaysInMonth(
                    CommonMotions.cnvInt(strTargetYear),
                    CommonMotions.cnvInt(strTargetMonth));

                //月初曜日を取得する
                int iFromDayOfMonth
                    = (int)CommonMotions.cnvDate(strTargetYear + "/" + strTargetMonth + "/01").DayOfWeek;

                //対象年月日のカレンダーを作成する
                int iDay = 1;

                // Cells run from the first-day index for as many days as the month has. For
                // example, a 30-day month starting on Wednesday (3) uses cells 3 to 32, and day 30
                // lands in cell 32, which is row 4, column 4.
                for (int iTargetDay = iFromDayOfMonth; iTargetDay < iFromDayOfMonth +iTargetDaysOfMonth; iTargetDay++)
                {
                    //末日になった場合ループを抜ける
                    if (iDay > iTargetDaysOfMonth) { break; }

                    //ラベルに日付を表示
                    m_lblDays[iTargetDay].Text = iDay.ToString();

                    // Rule-based colouring applies only when DisplayCalender found no holiday rows
                    // for the month. Sundays turn pink, and Saturdays turn light blue when
                    // CommonMotions.NthWeek reports week 2 or 4; other Saturdays stay white.
                    if (bNoneData == true)
                    {
                        //日付取得
                        DateTime dtToWork = CommonMotions.cnvDate(
                            strTargetYear + "/" + strTargetMonth + "/" + iDay.ToString("00"));

                        DayOfWeek dwToDay = dtToWork.DayOfWeek;

                        //日曜日のセルの背景を色を付ける
                        if (dwToDay == DayOfWeek.Sunday)
                        {
                            m_lblDays[iTargetDay].BackColor = Color.LightPink;

                        }//土曜日のセルの背景を色を付ける
                        else if (dwToDay == DayOfWeek.Saturday)
                        {
                            //土曜日が第二週と第四週の時
                            int iWeek = CommonMotions.NthWeek(dtToWork);
                            if (iWeek == 2 || iWeek == 4)
                            {
                                m_lblDays[iTargetDay].BackColor = Color.LightSkyBlue;
                            }
                        }
                    }

                    //行動予定レーを選択可にする
                    m_ActionText[iTargetDay].TabStop = true;

                    //日付と行動予定の表示
                    m_lblDays[iTargetDay].Visible = true;
                    // Only cells inside the month become visible and tabbable. SetCalenderData,
                    // the validator and the save helpers find these cells by the label text set
                    // above.
                    m_ActionText[iTargetDay].Visible = true;
                    
                    iDay++;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// カレンダーに行動予定データを表示する
        /// </summary>
        private void SetCalenderData()
        {
            // Reads every day of the month in one query and copies each row's schedule text and
            // holiday marking into the matching cell.
            IOMHolidayCalender hcmDB = new IOMHolidayCalender();

            try
            {
                //対象年月を取得する
                string strTargetYear = cmbActionYear.Text.Replace("年", "");
                string strTargetMonth = cmbActionMonth.Text.Replace("月", "");

                //利用するテーブルを指定し、カレンダーを取得するSQL
                string strSql = "SELECT";
                // Column order matters: the loop below reads column 1 as the holiday date and
                // column 3 as the schedule text.
                strSql = strSql + " DATE_FORMAT(t1.d, '%Y/%m/%d') TEMPLATE,";
                strSql = strSql + " DATE_FORMAT(C.HOLIDAY, '%Y/%m/%d') HOLIDAY,";
                strSql = strSql + " DATE_FORMAT(D.TargetDate, '%Y/%m/%d') Target,";
                strSql = strSql + " D.ActionSchedule";
                strSql = strSql + " FROM";
                // The derived table t1 cross joins the year, month and day masters into candidate
                // dates for the chosen year and month.
                strSql = strSql + " (SELECT A1.years, A2.month, A3.days, CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) AS DATE) AS d";
                strSql = strSql + " FROM yearmaster AS A1, monthmaster AS A2, daymaster AS A3";
                strSql = strSql + string.Format(" WHERE A1.years = {0}", strTargetYear);
                strSql = strSql + string.Format(" AND A2.month = {0}", strTargetMonth);
                // The IS NOT NULL filter drops day numbers that the cast cannot turn into a date
                // for this month, so only real days of the month remain.
                strSql = strSql + " AND CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) AS DATE) IS NOT NULL) t1";
                // Left joins keep every day, even one with no holiday row or no saved schedule.
                // Those columns then come back null.
                strSql = strSql + " LEFT JOIN HOLIDAYCALENDERMASTER C ON C.HOLIDAY = t1.d";
                // Only the shown person's schedule rows join in. The person code is written
                // straight into the SQL text.
                strSql = strSql + string.Format(" LEFT JOIN ActionScheduleData D ON D.PERSONCODE = {0}", m_SelectPorsonCode);
                strSql = strSql + " AND D.TargetDate = t1.d";
                // Ordering by date makes row k the day k + 1, as long as t1 holds one row per day.
                // The loop relies on this when it indexes by day number minus one.
                strSql = strSql + " ORDER BY t1.d";

                //カレンダーデータを取得
                ArrayList aryResult = new ArrayList();
                if (hcmDB.ExecuteReader(strSql, ref aryResult, true) == false) { return; }
                if (aryResult.Count == 0) { return; }

                //日付欄の個数を取得
                int iDaysCount = m_lblDays.Count;
                int iDay = 0;

                object[] objData = null;
                DateTime dt = DateTime.MinValue;

                //領域に値を入れる
                for (int i = 0; i < iDaysCount; i++)
                {
                    //日付がなければ次の日付表示欄へ
                    if(m_lblDays[i].Text.Length != 0)
                    {
                        //日付を取得
                        iDay = CommonMotions.cnvInt(m_lblDays[i].Text) - 1;
                        // For example, label text 15 gives index 14, the 15th row of the
                        // date-ordered result.
                        objData = (object[])aryResult[iDay];

                        //行動予定を作成
                        m_ActionText[i].Text = CommonMotions.cnvString(objData[3]);

                        //日付情報を取得
                        dt = CommonMotions.cnvDate(objData[1]);
                        // MinValue from cnvDate is treated as "no holiday row joined for this
                        // day". A holiday row turns a Saturday light blue and any other day pink,
                        // over whatever CreateNewCalender painted.
                        if (dt != DateTime.MinValue)
                        {
                            //曜日を取得
                            if (dt.DayOfWeek == DayOfWeek.Saturday)
                            {
                                m_lblDays[i].BackColor = Color.LightSkyBlue;
                            }
                            else
                            {
                                m_lblDays[i].BackColor = Color.LightPink;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //クローズ
                hcmDB.close();
                hcmDB = null;
            }
        }

        /// <summary>
        /// カレンダーデータの取得
        /// </summary>
        private void CalenderDataLoad()
        {
            // Colours holidays with one query per shown day. For each label with text, it builds
            // the date from the combo keys and the day number and looks it up in the holiday
            // master by primary key. If a row exists, it paints a Saturday light blue and any
            // other day pink.
            IOMHolidayCalender hcmDB = new IOMHolidayCalender();

            try
            {
                string strTargetYear = cmbActionYear.Text.Replace("年", "");
                int iTargetMonth = CommonMotions.cnvInt(cmbActionMonth.Text.Replace("月", ""));

                int iDayCount = m_lblDays.Count;

                //領域に値を入れる
                for (int i = 0; i < iDayCount; i++)
                {
                    //日付がなければ次の日付表示欄へ
                    if (m_lblDays[i].Text.Length != 0)
                    {
                        int iTargetDay = CommonMotions.cnvInt(m_lblDays[i].Text);

                        //対象の年月日を取得
                        DateTime dt = CommonMotions.cnvDate(
                            cmbActionYear.SelectedValue.ToString()
                            + "/" + cmbActionMonth.SelectedValue.ToString()
                            + "/" + m_lblDays[i].Text);

                        //曜日を取得
                        DayOfWeek dwToDay = dt.DayOfWeek;

                        //主キーを取得
                        string strKey = hcmDB.CreatePrimarykeyString(dt);
                        List<HolidayCalenderMaster> lstData = new List<HolidayCalenderMaster>();
                        // A failed or empty lookup moves on to the next day, so one bad day does
                        // not stop the rest.
                        if (hcmDB.SelectAction(strKey, ref lstData, true) == false) { continue; }
                        if (lstData.Count == 0) { continue; }

                        //土日であれば背景色を取得し色を変える
                        if(dwToDay == DayOfWeek.Saturday)
                        {
                            m_lblDays[i].BackColor = Color.LightSkyBlue;
                        }
                        else
                        {
                            m_lblDays[i].BackColor = Color.LightPink;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //クローズ
                hcmDB.close();
                hcmDB = null;
            }
        }

        /// <summary>
        /// カレンダーに行動予定データを表示する
        /// </summary>
        private void SetActionCalenderData()
        {
            // Fills schedule text with one query per shown day, keyed by the date and the person
            // code, taking the first row found. Days with no row, or whose select fails, keep
            // their current text.
            IOActionScheduleData asdDB = new IOActionScheduleData();

            try
            {
                int iDayCount = m_lblDays.Count;

                for (int i = 0; i < iDayCount; i++)
                {
                    //日付がなければ次の日付へ
                    if (m_lblDays[i].Text.Length != 0)
                    {
                        //対象の年月日を取得
                        DateTime dt = CommonMotions.cnvDate(cmbActionYear.SelectedValue.ToString()
                            + "/" + cmbActionMonth.SelectedValue.ToString()
                            + "/" + m_lblDays[i].Text);

                        //曜日を取得
                        DayOfWeek dwToDay = dt.DayOfWeek;

                        //主キーを取得
                        string strKey = asdDB.CreatePrimarykeyString(dt, m_SelectPorsonCode);
                        List<ActionScheduleData> lstData = new List<ActionScheduleData>();
                        if (asdDB.SelectAction(strKey, ref lstData, true) == false) { continue; }
                        if (lstData.Count == 0) { continue; }

                        m_ActionText[i].Text = lstData[0].ActionSchedule;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //クローズ
                asdDB.close();
                asdDB = null;
            }
        }

        /// <summary>
        /// 入力フィールドのチェック
        /// </summary>
        private bool DispFeildCheck()
        {
            // Starts true and is combined with each filled box's result, so one failing box makes
            // the whole check fail.
            bool bResult = true;
            int iCount = 0;

            try
            {
                // Hidden boxes are scanned too, but ClearCalender blanks them, so only days of the
                // month can count.
                foreach (TextBox TxtData in m_ActionText)
                {
                    //文字が入っていない場合はパス
                    if (TxtData.Text.Length == 0) { continue; }
                    // The non-short-circuit & below still runs DispFieldLengthCheck on every
                    // filled box after a failure, so every box gets checked, not just the first
                    // bad one.
                    iCount += 1;

                    //フィールドチェック
                    bResult = bResult &
                        CommonMotions.DispFieldLengthCheck(TxtData, s_ActionSchdeuleLength, false);
                }

                //未入力チェック
                if (iCount == 0)
                {
                    // A month where every box is empty is refused here, so the register button
                    // cannot save a fully blank month.
                    MessageBox.Show("データが入力されていません、確認してください。",
                        "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                //結果が違っていたらメッセージ
                if (bResult == false)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。",
                        "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception counts as a failed check, so the register handler returns before
                // connecting.
                return false;
            }
        }

        /// <summary>
        /// 行動予定データを登録する
        /// </summary>
        private bool ActionSchduleDataEntry(ref IOActionScheduleData asdDB)
        {
            // For each shown day, builds the record and either inserts it or updates the existing
            // row with the same year, month, day and person subkey. Any failure rolls back, shows
            // a message and returns false, so the caller skips the commit.
            try
            {
                //行動予定データのリスト
                List<ActionScheduleData> lstAcSData = new List<ActionScheduleData>();

                for (int i = 0; i < m_lblDays.Count; i++)
                {
                    // Every shown day is written, including days whose box is empty; those are
                    // stored with empty schedule text.
                    if (m_lblDays[i].Text.Length != 0)
                    {
                        //行動予定データを取得する
                        TextBox dtActionSch = m_ActionText[i];

                        //対象の年月日を取得
                        int iTargetYear = CommonMotions.cnvInt(cmbActionYear.SelectedValue.ToString());
                        int iTargetMonth = CommonMotions.cnvInt(cmbActionMonth.SelectedValue.ToString());
                        int iTargetDay = CommonMotions.cnvInt(m_lblDays[i].Text);

                        //登録するデータを作成する
                        ActionScheduleData AcSData = new ActionScheduleData();
                        // TargetDate is parsed from a year/month/day string without zero padding,
                        // built from the same numbers that fill TargetYear, TargetMonth and
                        // TargetDay.
                        AcSData.TargetDate = CommonMotions.cnvDate(iTargetYear + "/" + iTargetMonth + "/" + iTargetDay);
                        AcSData.PersonCode = m_SelectPorsonCode;
                        AcSData.ActionSchedule = dtActionSch.Text;
                        AcSData.TargetYear = iTargetYear;
                        AcSData.TargetMonth = iTargetMonth;
                        AcSData.TargetDay = iTargetDay;

                        //登録対象のキーを作成
                        string strKey = asdDB.CreateSubkeyString(iTargetYear, iTargetMonth, iTargetDay, m_SelectPorsonCode);

                        //対象の行動予定データを取得する
                        lstAcSData.Clear();
                        // ActionSchduleDataDelete has just removed existing rows through this same
                        // object, so this select normally finds nothing and the insert branch
                        // runs. The update branch covers a row that is still present.
                        if (asdDB.SelectAction(strKey, ref lstAcSData, false) == false)
                        {
                            //ロールバック
                            asdDB.rollback();
                            MessageBox.Show("登録確認に失敗しました。",
                                    "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        //結果がなければ新規登録する
                        if (lstAcSData.Count == 0)
                        {
                            //リストに追加する
                            lstAcSData.Clear();
                            lstAcSData.Add(AcSData);

                            //行動予定データを追加する
                            if (asdDB.InsertAction(AcSData, false) == true) { continue; }

                            //ロールバック
                            asdDB.rollback();
                            // On insert failure the month is rolled back and the loop stops. A
                            // successful insert continues with the next day through the continue
                            // above.
                            MessageBox.Show("登録に失敗しました。",
                                    "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        //行動予定データを更新する
                        if (asdDB.UpdateAction(strKey, AcSData, false) == false)
                        {
                            //ロールバック
                            asdDB.rollback();
                            // The update is keyed by the same subkey the select used.
                            MessageBox.Show("更新に失敗しました。",
                                    "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }

                //正常終了
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned as false, so the caller skips the commit.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 行動予定データを削除する
        /// </summary>
        private bool ActionSchduleDataDelete(ref IOActionScheduleData asdDB)
        {
            // First pass of registration: for each shown day, looks up a row with that day's
            // subkey and deletes it when one exists.
            try
            {
                //行動予定データを削除する
                List<ActionScheduleData> lstAcSData = new List<ActionScheduleData>();

                for (int i = 0; i < m_lblDays.Count; i++)
                {
                    if (m_lblDays[i].Text.Length != 0)
                    {
                        //行動予定データを取得する
                        TextBox dtActionSch = m_ActionText[i];
                        
                        //対象の年月日を取得
                        int iTargetYear = CommonMotions.cnvInt(cmbActionYear.SelectedValue.ToString());
                        int iTargetMonth = CommonMotions.cnvInt(cmbActionMonth.SelectedValue.ToString());
                        int iTargetDay = CommonMotions.cnvInt(m_lblDays[i].Text);

                        //登録するデータを作成する
                        ActionScheduleData AcSData = new ActionScheduleData();

                        //登録対象のキーを作成
                        string strKey = asdDB.CreateSubkeyString(iTargetYear, iTargetMonth, iTargetDay, m_SelectPorsonCode);

                        //対象の行動予定データを取得する
                        lstAcSData.Clear();
                        // A failed lookup shows a message and returns false, which makes the
                        // caller return before the commit.
                        if (asdDB.SelectAction(strKey, ref lstAcSData, false) == false)
                        {
                            MessageBox.Show("登録確認に失敗しました。",
                                    "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        //結果がなければ次のフィールドへ
                        if (lstAcSData.Count == 0) { continue; }

                        //行動予定データを削除する
                        if (asdDB.DeleteAction(strKey, false) == false)
                        {
                            //ロールバック
                            asdDB.rollback();

                            MessageBox.Show("更新に失敗しました。",
                                    "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }

                //正常終了
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ヘルプの表示
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens at most one help window, modeless and owned by this form. FrmHelp_FormClosed
            // clears helpfrm so the button works again.
            try
            {
                if (helpfrm != null)
                {
                    return;
                }

                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = 203;
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                // On failure the help form is disposed and the field cleared, so a later click can
                // try again.
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }


        /// <summary>
        /// ヘルプフォームクローズ
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Releases the closed help window and clears the field, which lets btnHelp_Click
                // open a new one. Activate then returns focus to this form.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region 画面部品
        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        /// <summary>
        /// Grid of 7 columns by 13 rows. Row 0 holds the weekday names, odd rows 1 to 11 hold the
        /// day labels, and even rows 2 to 12 hold the text boxes that InitCreatePage adds.
        /// </summary>
        private TableLayoutPanel CalenderTableLayout;
        /// <summary>
        /// Hidden for the company and division codes, with btnDataEntry moved to its place.
        /// </summary>
        private Button btnDataDelete;
        private Button btnDataEntry;
        private Button btnEnd;
        private Label label2;
        private Label lblWeek01;
        private Label lblWeek02;
        private Label lblWeek03;
        private Label lblWeek04;
        private Label lblWeek05;
        private Label lblWeek06;
        private Label lblWeek07;
        /// <summary>
        /// The designer gives lblDay01 to lblDay42 the texts 1 to 42. InitCreatePage blanks them
        /// before the grid is used.
        /// </summary>
        private Label lblDay01;
        private Label lblDay02;
        private Label lblDay03;
        private Label lblDay04;
        private Label lblDay05;
        private Label lblDay06;
        private Label lblDay07;
        private Label lblDay08;
        private Label lblDay09;
        private Label lblDay10;
        private Label lblDay11;
        private Label lblDay12;
        private Label lblDay13;
        private Label lblDay14;
        private Label lblDay15;
        private Label lblDay16;
        private Label lblDay17;
        private Label lblDay18;
        private Label lblDay19;
        private Label lblDay20;
        private Label lblDay21;
        private Label lblDay22;
        private Label lblDay23;
        private Label lblDay24;
        private Label lblDay25;
        private Label lblDay26;
        private Label lblDay27;
        private Label lblDay28;
        private Label lblDay29;
        private Label lblDay30;
        private Label lblDay31;
        private Label lblDay32;
        private Label lblDay33;
        private Label lblDay34;
        private Label lblDay35;
        private Label lblDay36;
        private Label lblDay37;
        private Label lblDay38;
        private Label lblDay39;
        private Label lblDay40;
        private Label lblDay41;
        private Label lblDay42;
        /// <summary>
        /// DropDownList style, so Text is always one of the item texts, for example 4月, which the
        /// code strips to a number.
        /// </summary>
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbActionMonth;
        /// <summary>
        /// DropDownList style like the month combo, so Text always carries the 年 suffix that the
        /// code strips.
        /// </summary>
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbActionYear;
        private Label label3;
        /// <summary>
        /// Shows the person name, or the fixed company or division name, set by InitCreatePage.
        /// </summary>
        private Label lblPersonName;
        private Button btnHelp;
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal. The base class then
            // disposes the form and its child controls, including the text boxes added to the
            // table at run time.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面部品の初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.CalenderTableLayout = new TableLayoutPanel();
            this.lblWeek01 = new Label();
            this.lblWeek02 = new Label();
            this.lblWeek03 = new Label();
            this.lblWeek04 = new Label();
            this.lblWeek05 = new Label();
            this.lblWeek06 = new Label();
            this.lblWeek07 = new Label();
            this.lblDay01 = new Label();
            this.lblDay02 = new Label();
            this.lblDay03 = new Label();
            this.lblDay04 = new Label();
            this.lblDay05 = new Label();
            this.lblDay06 = new Label();
            this.lblDay07 = new Label();
            this.lblDay08 = new Label();
            this.lblDay09 = new Label();
            this.lblDay10 = new Label();
            this.lblDay11 = new Label();
            this.lblDay12 = new Label();
            this.lblDay13 = new Label();
            this.lblDay14 = new Label();
            this.lblDay15 = new Label();
            this.lblDay16 = new Label();
            this.lblDay17 = new Label();
            this.lblDay18 = new Label();
            this.lblDay19 = new Label();
            this.lblDay20 = new Label();
            this.lblDay21 = new Label();
            this.lblDay22 = new Label();
            this.lblDay23 = new Label();
            this.lblDay24 = new Label();
            this.lblDay25 = new Label();
            this.lblDay26 = new Label();
            this.lblDay27 = new Label();
            this.lblDay28 = new Label();
            this.lblDay29 = new Label();
            this.lblDay30 = new Label();
            this.lblDay31 = new Label();
            this.lblDay32 = new Label();
            this.lblDay33 = new Label();
            this.lblDay34 = new Label();
            this.lblDay35 = new Label();
            this.lblDay36 = new Label();
            this.lblDay37 = new Label();
            this.lblDay38 = new Label();
            this.lblDay39 = new Label();
            this.lblDay40 = new Label();
            this.lblDay41 = new Label();
            this.lblDay42 = new Label();
            this.btnDataDelete = new Button();
            this.btnDataEntry = new Button();
            this.btnEnd = new Button();
            this.label2 = new Label();
            this.cmbActionMonth = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.cmbActionYear = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label3 = new Label();
            this.lblPersonName = new Label();
            this.btnHelp = new Button();
            this.CalenderTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = Color.White;
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(112, 10);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(500, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "行　動　予　定　登　録";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CalenderTableLayout
            // 
            this.CalenderTableLayout.ColumnCount = 7;
            this.CalenderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CalenderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CalenderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CalenderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CalenderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CalenderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CalenderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CalenderTableLayout.Controls.Add(this.lblWeek01, 0, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek02, 1, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek03, 2, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek04, 3, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek05, 4, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek06, 5, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek07, 6, 0);
            this.CalenderTableLayout.Controls.Add(this.lblDay01, 0, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay02, 1, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay03, 2, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay04, 3, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay05, 4, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay06, 5, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay07, 6, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay08, 0, 3);
            this.CalenderTableLayout.Controls.Add(this.lblDay09, 1, 3);
            this.CalenderTableLayout.Controls.Add(this.lblDay10, 2, 3);
            this.CalenderTableLayout.Controls.Add(this.lblDay11, 3, 3);
            this.CalenderTableLayout.Controls.Add(this.lblDay12, 4, 3);
            this.CalenderTableLayout.Controls.Add(this.lblDay13, 5, 3);
            this.CalenderTableLayout.Controls.Add(this.lblDay14, 6, 3);
            this.CalenderTableLayout.Controls.Add(this.lblDay15, 0, 5);
            this.CalenderTableLayout.Controls.Add(this.lblDay16, 1, 5);
            this.CalenderTableLayout.Controls.Add(this.lblDay17, 2, 5);
            this.CalenderTableLayout.Controls.Add(this.lblDay18, 3, 5);
            this.CalenderTableLayout.Controls.Add(this.lblDay19, 4, 5);
            this.CalenderTableLayout.Controls.Add(this.lblDay20, 5, 5);
            this.CalenderTableLayout.Controls.Add(this.lblDay21, 6, 5);
            this.CalenderTableLayout.Controls.Add(this.lblDay22, 0, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay23, 1, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay24, 2, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay25, 3, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay26, 4, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay27, 5, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay28, 6, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay29, 0, 9);
            this.CalenderTableLayout.Controls.Add(this.lblDay30, 1, 9);
            this.CalenderTableLayout.Controls.Add(this.lblDay31, 2, 9);
            this.CalenderTableLayout.Controls.Add(this.lblDay32, 3, 9);
            this.CalenderTableLayout.Controls.Add(this.lblDay33, 4, 9);
            this.CalenderTableLayout.Controls.Add(this.lblDay34, 5, 9);
            this.CalenderTableLayout.Controls.Add(this.lblDay35, 6, 9);
            this.CalenderTableLayout.Controls.Add(this.lblDay36, 0, 11);
            this.CalenderTableLayout.Controls.Add(this.lblDay37, 1, 11);
            this.CalenderTableLayout.Controls.Add(this.lblDay38, 2, 11);
            this.CalenderTableLayout.Controls.Add(this.lblDay39, 3, 11);
            this.CalenderTableLayout.Controls.Add(this.lblDay40, 4, 11);
            this.CalenderTableLayout.Controls.Add(this.lblDay41, 5, 11);
            this.CalenderTableLayout.Controls.Add(this.lblDay42, 6, 11);
            this.CalenderTableLayout.Location = new Point(12, 72);
            this.CalenderTableLayout.Name = "CalenderTableLayout";
            this.CalenderTableLayout.RowCount = 13;
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.CalenderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.CalenderTableLayout.Size = new Size(700, 500);
            this.CalenderTableLayout.TabIndex = 9;
            // 
            // lblWeek01
            // 
            this.lblWeek01.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWeek01.AutoSize = true;
            this.lblWeek01.BackColor = Color.White;
            this.lblWeek01.ForeColor = Color.Black;
            this.lblWeek01.Location = new Point(3, 0);
            this.lblWeek01.Name = "lblWeek01";
            this.lblWeek01.Size = new Size(94, 16);
            this.lblWeek01.TabIndex = 0;
            this.lblWeek01.Text = "日";
            this.lblWeek01.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblWeek02
            // 
            this.lblWeek02.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWeek02.AutoSize = true;
            this.lblWeek02.BackColor = Color.White;
            this.lblWeek02.ForeColor = Color.Black;
            this.lblWeek02.Location = new Point(103, 0);
            this.lblWeek02.Name = "lblWeek02";
            this.lblWeek02.Size = new Size(94, 16);
            this.lblWeek02.TabIndex = 0;
            this.lblWeek02.Text = "月";
            this.lblWeek02.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblWeek03
            // 
            this.lblWeek03.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWeek03.AutoSize = true;
            this.lblWeek03.BackColor = Color.White;
            this.lblWeek03.ForeColor = Color.Black;
            this.lblWeek03.Location = new Point(203, 0);
            this.lblWeek03.Name = "lblWeek03";
            this.lblWeek03.Size = new Size(94, 16);
            this.lblWeek03.TabIndex = 0;
            this.lblWeek03.Text = "火";
            this.lblWeek03.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblWeek04
            // 
            this.lblWeek04.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWeek04.AutoSize = true;
            this.lblWeek04.BackColor = Color.White;
            this.lblWeek04.ForeColor = Color.Black;
            this.lblWeek04.Location = new Point(303, 0);
            this.lblWeek04.Name = "lblWeek04";
            this.lblWeek04.Size = new Size(94, 16);
            this.lblWeek04.TabIndex = 0;
            this.lblWeek04.Text = "水";
            this.lblWeek04.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblWeek05
            // 
            this.lblWeek05.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWeek05.AutoSize = true;
            this.lblWeek05.BackColor = Color.White;
            this.lblWeek05.ForeColor = Color.Black;
            this.lblWeek05.Location = new Point(403, 0);
            this.lblWeek05.Name = "lblWeek05";
            this.lblWeek05.Size = new Size(94, 16);
            this.lblWeek05.TabIndex = 0;
            this.lblWeek05.Text = "木";
            this.lblWeek05.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblWeek06
            // 
            this.lblWeek06.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWeek06.AutoSize = true;
            this.lblWeek06.BackColor = Color.White;
            this.lblWeek06.ForeColor = Color.Black;
            this.lblWeek06.Location = new Point(503, 0);
            this.lblWeek06.Name = "lblWeek06";
            this.lblWeek06.Size = new Size(94, 16);
            this.lblWeek06.TabIndex = 0;
            this.lblWeek06.Text = "金";
            this.lblWeek06.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblWeek07
            // 
            this.lblWeek07.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWeek07.AutoSize = true;
            this.lblWeek07.BackColor = Color.White;
            this.lblWeek07.ForeColor = Color.Black;
            this.lblWeek07.Location = new Point(603, 0);
            this.lblWeek07.Name = "lblWeek07";
            this.lblWeek07.Size = new Size(94, 16);
            this.lblWeek07.TabIndex = 0;
            this.lblWeek07.Text = "土";
            this.lblWeek07.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay01
            // 
            this.lblDay01.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay01.BackColor = Color.White;
            this.lblDay01.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay01.ForeColor = Color.Black;
            this.lblDay01.Location = new Point(3, 20);
            this.lblDay01.Name = "lblDay01";
            this.lblDay01.Size = new Size(94, 20);
            this.lblDay01.TabIndex = 0;
            this.lblDay01.Text = "1";
            this.lblDay01.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay02
            // 
            this.lblDay02.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay02.BackColor = Color.White;
            this.lblDay02.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay02.ForeColor = Color.Black;
            this.lblDay02.Location = new Point(103, 20);
            this.lblDay02.Name = "lblDay02";
            this.lblDay02.Size = new Size(94, 20);
            this.lblDay02.TabIndex = 0;
            this.lblDay02.Text = "2";
            this.lblDay02.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay03
            // 
            this.lblDay03.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay03.BackColor = Color.White;
            this.lblDay03.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay03.ForeColor = Color.Black;
            this.lblDay03.Location = new Point(203, 20);
            this.lblDay03.Name = "lblDay03";
            this.lblDay03.Size = new Size(94, 20);
            this.lblDay03.TabIndex = 0;
            this.lblDay03.Text = "3";
            this.lblDay03.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay04
            // 
            this.lblDay04.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay04.BackColor = Color.White;
            this.lblDay04.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay04.ForeColor = Color.Black;
            this.lblDay04.Location = new Point(303, 20);
            this.lblDay04.Name = "lblDay04";
            this.lblDay04.Size = new Size(94, 20);
            this.lblDay04.TabIndex = 0;
            this.lblDay04.Text = "4";
            this.lblDay04.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay05
            // 
            this.lblDay05.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay05.BackColor = Color.White;
            this.lblDay05.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay05.ForeColor = Color.Black;
            this.lblDay05.Location = new Point(403, 20);
            this.lblDay05.Name = "lblDay05";
            this.lblDay05.Size = new Size(94, 20);
            this.lblDay05.TabIndex = 0;
            this.lblDay05.Text = "5";
            this.lblDay05.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay06
            // 
            this.lblDay06.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay06.BackColor = Color.White;
            this.lblDay06.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay06.ForeColor = Color.Black;
            this.lblDay06.Location = new Point(503, 20);
            this.lblDay06.Name = "lblDay06";
            this.lblDay06.Size = new Size(94, 20);
            this.lblDay06.TabIndex = 0;
            this.lblDay06.Text = "6";
            this.lblDay06.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay07
            // 
            this.lblDay07.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay07.BackColor = Color.White;
            this.lblDay07.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay07.ForeColor = Color.Black;
            this.lblDay07.Location = new Point(603, 20);
            this.lblDay07.Name = "lblDay07";
            this.lblDay07.Size = new Size(94, 20);
            this.lblDay07.TabIndex = 0;
            this.lblDay07.Text = "7";
            this.lblDay07.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay08
            // 
            this.lblDay08.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay08.BackColor = Color.White;
            this.lblDay08.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay08.ForeColor = Color.Black;
            this.lblDay08.Location = new Point(3, 100);
            this.lblDay08.Name = "lblDay08";
            this.lblDay08.Size = new Size(94, 20);
            this.lblDay08.TabIndex = 0;
            this.lblDay08.Text = "8";
            this.lblDay08.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay09
            // 
            this.lblDay09.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay09.BackColor = Color.White;
            this.lblDay09.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay09.ForeColor = Color.Black;
            this.lblDay09.Location = new Point(103, 100);
            this.lblDay09.Name = "lblDay09";
            this.lblDay09.Size = new Size(94, 20);
            this.lblDay09.TabIndex = 0;
            this.lblDay09.Text = "9";
            this.lblDay09.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay10
            // 
            this.lblDay10.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay10.BackColor = Color.White;
            this.lblDay10.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay10.ForeColor = Color.Black;
            this.lblDay10.Location = new Point(203, 100);
            this.lblDay10.Name = "lblDay10";
            this.lblDay10.Size = new Size(94, 20);
            this.lblDay10.TabIndex = 0;
            this.lblDay10.Text = "10";
            this.lblDay10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay11
            // 
            this.lblDay11.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay11.BackColor = Color.White;
            this.lblDay11.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay11.ForeColor = Color.Black;
            this.lblDay11.Location = new Point(303, 100);
            this.lblDay11.Name = "lblDay11";
            this.lblDay11.Size = new Size(94, 20);
            this.lblDay11.TabIndex = 0;
            this.lblDay11.Text = "11";
            this.lblDay11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay12
            // 
            this.lblDay12.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay12.BackColor = Color.White;
            this.lblDay12.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay12.ForeColor = Color.Black;
            this.lblDay12.Location = new Point(403, 100);
            this.lblDay12.Name = "lblDay12";
            this.lblDay12.Size = new Size(94, 20);
            this.lblDay12.TabIndex = 0;
            this.lblDay12.Text = "12";
            this.lblDay12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay13
            // 
            this.lblDay13.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay13.BackColor = Color.White;
            this.lblDay13.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay13.ForeColor = Color.Black;
            this.lblDay13.Location = new Point(503, 100);
            this.lblDay13.Name = "lblDay13";
            this.lblDay13.Size = new Size(94, 20);
            this.lblDay13.TabIndex = 0;
            this.lblDay13.Text = "13";
            this.lblDay13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay14
            // 
            this.lblDay14.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay14.BackColor = Color.White;
            this.lblDay14.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay14.ForeColor = Color.Black;
            this.lblDay14.Location = new Point(603, 100);
            this.lblDay14.Name = "lblDay14";
            this.lblDay14.Size = new Size(94, 20);
            this.lblDay14.TabIndex = 0;
            this.lblDay14.Text = "14";
            this.lblDay14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay15
            // 
            this.lblDay15.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay15.BackColor = Color.White;
            this.lblDay15.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay15.ForeColor = Color.Black;
            this.lblDay15.Location = new Point(3, 180);
            this.lblDay15.Name = "lblDay15";
            this.lblDay15.Size = new Size(94, 20);
            this.lblDay15.TabIndex = 0;
            this.lblDay15.Text = "15";
            this.lblDay15.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay16
            // 
            this.lblDay16.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay16.BackColor = Color.White;
            this.lblDay16.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay16.ForeColor = Color.Black;
            this.lblDay16.Location = new Point(103, 180);
            this.lblDay16.Name = "lblDay16";
            this.lblDay16.Size = new Size(94, 20);
            this.lblDay16.TabIndex = 0;
            this.lblDay16.Text = "16";
            this.lblDay16.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay17
            // 
            this.lblDay17.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay17.BackColor = Color.White;
            this.lblDay17.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay17.ForeColor = Color.Black;
            this.lblDay17.Location = new Point(203, 180);
            this.lblDay17.Name = "lblDay17";
            this.lblDay17.Size = new Size(94, 20);
            this.lblDay17.TabIndex = 0;
            this.lblDay17.Text = "17";
            this.lblDay17.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay18
            // 
            this.lblDay18.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay18.BackColor = Color.White;
            this.lblDay18.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay18.ForeColor = Color.Black;
            this.lblDay18.Location = new Point(303, 180);
            this.lblDay18.Name = "lblDay18";
            this.lblDay18.Size = new Size(94, 20);
            this.lblDay18.TabIndex = 0;
            this.lblDay18.Text = "18";
            this.lblDay18.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay19
            // 
            this.lblDay19.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay19.BackColor = Color.White;
            this.lblDay19.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay19.ForeColor = Color.Black;
            this.lblDay19.Location = new Point(403, 180);
            this.lblDay19.Name = "lblDay19";
            this.lblDay19.Size = new Size(94, 20);
            this.lblDay19.TabIndex = 0;
            this.lblDay19.Text = "19";
            this.lblDay19.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay20
            // 
            this.lblDay20.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay20.BackColor = Color.White;
            this.lblDay20.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay20.ForeColor = Color.Black;
            this.lblDay20.Location = new Point(503, 180);
            this.lblDay20.Name = "lblDay20";
            this.lblDay20.Size = new Size(94, 20);
            this.lblDay20.TabIndex = 0;
            this.lblDay20.Text = "20";
            this.lblDay20.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay21
            // 
            this.lblDay21.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay21.BackColor = Color.White;
            this.lblDay21.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay21.ForeColor = Color.Black;
            this.lblDay21.Location = new Point(603, 180);
            this.lblDay21.Name = "lblDay21";
            this.lblDay21.Size = new Size(94, 20);
            this.lblDay21.TabIndex = 0;
            this.lblDay21.Text = "21";
            this.lblDay21.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay22
            // 
            this.lblDay22.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay22.BackColor = Color.White;
            this.lblDay22.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay22.ForeColor = Color.Black;
            this.lblDay22.Location = new Point(3, 260);
            this.lblDay22.Name = "lblDay22";
            this.lblDay22.Size = new Size(94, 20);
            this.lblDay22.TabIndex = 0;
            this.lblDay22.Text = "22";
            this.lblDay22.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay23
            // 
            this.lblDay23.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay23.BackColor = Color.White;
            this.lblDay23.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay23.ForeColor = Color.Black;
            this.lblDay23.Location = new Point(103, 260);
            this.lblDay23.Name = "lblDay23";
            this.lblDay23.Size = new Size(94, 20);
            this.lblDay23.TabIndex = 0;
            this.lblDay23.Text = "23";
            this.lblDay23.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay24
            // 
            this.lblDay24.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay24.BackColor = Color.White;
            this.lblDay24.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay24.ForeColor = Color.Black;
            this.lblDay24.Location = new Point(203, 260);
            this.lblDay24.Name = "lblDay24";
            this.lblDay24.Size = new Size(94, 20);
            this.lblDay24.TabIndex = 0;
            this.lblDay24.Text = "24";
            this.lblDay24.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay25
            // 
            this.lblDay25.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay25.BackColor = Color.White;
            this.lblDay25.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay25.ForeColor = Color.Black;
            this.lblDay25.Location = new Point(303, 260);
            this.lblDay25.Name = "lblDay25";
            this.lblDay25.Size = new Size(94, 20);
            this.lblDay25.TabIndex = 0;
            this.lblDay25.Text = "25";
            this.lblDay25.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay26
            // 
            this.lblDay26.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay26.BackColor = Color.White;
            this.lblDay26.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay26.ForeColor = Color.Black;
            this.lblDay26.Location = new Point(403, 260);
            this.lblDay26.Name = "lblDay26";
            this.lblDay26.Size = new Size(94, 20);
            this.lblDay26.TabIndex = 0;
            this.lblDay26.Text = "26";
            this.lblDay26.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay27
            // 
            this.lblDay27.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay27.BackColor = Color.White;
            this.lblDay27.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay27.ForeColor = Color.Black;
            this.lblDay27.Location = new Point(503, 260);
            this.lblDay27.Name = "lblDay27";
            this.lblDay27.Size = new Size(94, 20);
            this.lblDay27.TabIndex = 0;
            this.lblDay27.Text = "27";
            this.lblDay27.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay28
            // 
            this.lblDay28.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay28.BackColor = Color.White;
            this.lblDay28.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay28.ForeColor = Color.Black;
            this.lblDay28.Location = new Point(603, 260);
            this.lblDay28.Name = "lblDay28";
            this.lblDay28.Size = new Size(94, 20);
            this.lblDay28.TabIndex = 0;
            this.lblDay28.Text = "28";
            this.lblDay28.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay29
            // 
            this.lblDay29.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay29.BackColor = Color.White;
            this.lblDay29.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay29.ForeColor = Color.Black;
            this.lblDay29.Location = new Point(3, 340);
            this.lblDay29.Name = "lblDay29";
            this.lblDay29.Size = new Size(94, 20);
            this.lblDay29.TabIndex = 0;
            this.lblDay29.Text = "29";
            this.lblDay29.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay30
            // 
            this.lblDay30.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay30.BackColor = Color.White;
            this.lblDay30.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay30.ForeColor = Color.Black;
            this.lblDay30.Location = new Point(103, 340);
            this.lblDay30.Name = "lblDay30";
            this.lblDay30.Size = new Size(94, 20);
            this.lblDay30.TabIndex = 0;
            this.lblDay30.Text = "30";
            this.lblDay30.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay31
            // 
            this.lblDay31.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay31.BackColor = Color.White;
            this.lblDay31.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay31.ForeColor = Color.Black;
            this.lblDay31.Location = new Point(203, 340);
            this.lblDay31.Name = "lblDay31";
            this.lblDay31.Size = new Size(94, 20);
            this.lblDay31.TabIndex = 0;
            this.lblDay31.Text = "31";
            this.lblDay31.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay32
            // 
            this.lblDay32.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay32.BackColor = Color.White;
            this.lblDay32.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay32.ForeColor = Color.Black;
            this.lblDay32.Location = new Point(303, 340);
            this.lblDay32.Name = "lblDay32";
            this.lblDay32.Size = new Size(94, 20);
            this.lblDay32.TabIndex = 0;
            this.lblDay32.Text = "32";
            this.lblDay32.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay33
            // 
            this.lblDay33.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay33.BackColor = Color.White;
            this.lblDay33.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay33.ForeColor = Color.Black;
            this.lblDay33.Location = new Point(403, 340);
            this.lblDay33.Name = "lblDay33";
            this.lblDay33.Size = new Size(94, 20);
            this.lblDay33.TabIndex = 0;
            this.lblDay33.Text = "33";
            this.lblDay33.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay34
            // 
            this.lblDay34.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay34.BackColor = Color.White;
            this.lblDay34.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay34.ForeColor = Color.Black;
            this.lblDay34.Location = new Point(503, 340);
            this.lblDay34.Name = "lblDay34";
            this.lblDay34.Size = new Size(94, 20);
            this.lblDay34.TabIndex = 0;
            this.lblDay34.Text = "34";
            this.lblDay34.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay35
            // 
            this.lblDay35.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay35.BackColor = Color.White;
            this.lblDay35.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay35.ForeColor = Color.Black;
            this.lblDay35.Location = new Point(603, 340);
            this.lblDay35.Name = "lblDay35";
            this.lblDay35.Size = new Size(94, 20);
            this.lblDay35.TabIndex = 0;
            this.lblDay35.Text = "35";
            this.lblDay35.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay36
            // 
            this.lblDay36.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay36.BackColor = Color.White;
            this.lblDay36.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay36.ForeColor = Color.Black;
            this.lblDay36.Location = new Point(3, 420);
            this.lblDay36.Name = "lblDay36";
            this.lblDay36.Size = new Size(94, 20);
            this.lblDay36.TabIndex = 0;
            this.lblDay36.Text = "36";
            this.lblDay36.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay37
            // 
            this.lblDay37.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay37.BackColor = Color.White;
            this.lblDay37.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay37.ForeColor = Color.Black;
            this.lblDay37.Location = new Point(103, 420);
            this.lblDay37.Name = "lblDay37";
            this.lblDay37.Size = new Size(94, 20);
            this.lblDay37.TabIndex = 0;
            this.lblDay37.Text = "37";
            this.lblDay37.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay38
            // 
            this.lblDay38.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay38.BackColor = Color.White;
            this.lblDay38.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay38.ForeColor = Color.Black;
            this.lblDay38.Location = new Point(203, 420);
            this.lblDay38.Name = "lblDay38";
            this.lblDay38.Size = new Size(94, 20);
            this.lblDay38.TabIndex = 0;
            this.lblDay38.Text = "38";
            this.lblDay38.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay39
            // 
            this.lblDay39.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay39.BackColor = Color.White;
            this.lblDay39.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay39.ForeColor = Color.Black;
            this.lblDay39.Location = new Point(303, 420);
            this.lblDay39.Name = "lblDay39";
            this.lblDay39.Size = new Size(94, 20);
            this.lblDay39.TabIndex = 0;
            this.lblDay39.Text = "39";
            this.lblDay39.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay40
            // 
            this.lblDay40.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay40.BackColor = Color.White;
            this.lblDay40.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay40.ForeColor = Color.Black;
            this.lblDay40.Location = new Point(403, 420);
            this.lblDay40.Name = "lblDay40";
            this.lblDay40.Size = new Size(94, 20);
            this.lblDay40.TabIndex = 0;
            this.lblDay40.Text = "40";
            this.lblDay40.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay41
            // 
            this.lblDay41.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay41.BackColor = Color.White;
            this.lblDay41.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay41.ForeColor = Color.Black;
            this.lblDay41.Location = new Point(503, 420);
            this.lblDay41.Name = "lblDay41";
            this.lblDay41.Size = new Size(94, 20);
            this.lblDay41.TabIndex = 0;
            this.lblDay41.Text = "41";
            this.lblDay41.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDay42
            // 
            this.lblDay42.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDay42.BackColor = Color.White;
            this.lblDay42.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDay42.ForeColor = Color.Black;
            this.lblDay42.Location = new Point(603, 420);
            this.lblDay42.Name = "lblDay42";
            this.lblDay42.Size = new Size(94, 20);
            this.lblDay42.TabIndex = 0;
            this.lblDay42.Text = "42";
            this.lblDay42.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = Color.Red;
            this.btnDataDelete.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnDataDelete.ForeColor = Color.White;
            this.btnDataDelete.Location = new Point(466, 592);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new Size(120, 30);
            this.btnDataDelete.TabIndex = 2;
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Click += new EventHandler(this.btnDataDelete_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = Color.Green;
            this.btnDataEntry.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = Color.White;
            this.btnDataEntry.Location = new Point(340, 592);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new Size(120, 30);
            this.btnDataEntry.TabIndex = 1;
            this.btnDataEntry.Text = "内容登録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = Color.Blue;
            this.btnEnd.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = Color.White;
            this.btnEnd.Location = new Point(592, 592);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new Size(120, 30);
            this.btnEnd.TabIndex = 3;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new EventHandler(this.btnEnd_Click);
            // 
            // label2
            // 
            this.label2.BackColor = Color.White;
            this.label2.Location = new Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new Size(99, 22);
            this.label2.TabIndex = 14;
            this.label2.Text = "対象年月";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbActionMonth
            // 
            this.cmbActionMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbActionMonth.FlatStyle = FlatStyle.Popup;
            this.cmbActionMonth.FormattingEnabled = true;
            this.cmbActionMonth.Location = new Point(227, 39);
            this.cmbActionMonth.Name = "cmbActionMonth";
            this.cmbActionMonth.Size = new Size(70, 24);
            this.cmbActionMonth.TabIndex = 51;
            this.cmbActionMonth.TabStop = false;
            this.cmbActionMonth.TextChanged += new EventHandler(this.cmbActionMonth_TextChanged);
            // 
            // cmbActionYear
            // 
            this.cmbActionYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbActionYear.FlatStyle = FlatStyle.Popup;
            this.cmbActionYear.FormattingEnabled = true;
            this.cmbActionYear.Location = new Point(119, 39);
            this.cmbActionYear.Name = "cmbActionYear";
            this.cmbActionYear.Size = new Size(100, 24);
            this.cmbActionYear.TabIndex = 50;
            this.cmbActionYear.TabStop = false;
            this.cmbActionYear.TextChanged += new EventHandler(this.cmbActionYear_TextChanged);
            // 
            // label3
            // 
            this.label3.BackColor = Color.White;
            this.label3.Location = new Point(316, 40);
            this.label3.Name = "label3";
            this.label3.Size = new Size(99, 22);
            this.label3.TabIndex = 14;
            this.label3.Text = "対象担当者";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPersonName
            // 
            this.lblPersonName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblPersonName.BackColor = Color.White;
            this.lblPersonName.ForeColor = Color.Black;
            this.lblPersonName.Location = new Point(423, 40);
            this.lblPersonName.Name = "lblPersonName";
            this.lblPersonName.Size = new Size(200, 22);
            this.lblPersonName.TabIndex = 52;
            this.lblPersonName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnHelp.BackColor = Color.Black;
            this.btnHelp.Font = new Font("MS UI Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = Color.White;
            this.btnHelp.Location = new Point(693, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(30, 30);
            this.btnHelp.TabIndex = 118;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // FrmActionCalendar
            // 
            this.AutoScaleDimensions = new SizeF(9F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(724, 641);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblPersonName);
            this.Controls.Add(this.cmbActionMonth);
            this.Controls.Add(this.cmbActionYear);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.CalenderTableLayout);
            this.Controls.Add(this.label1);
            this.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmActionCalendar";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.FrmActionCalendar_FormClosing);
            this.Load += new EventHandler(this.FrmActionCalendar_Load);
            this.CalenderTableLayout.ResumeLayout(false);
            this.CalenderTableLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
