/*
 * Shows one vehicle's reservations for a month, with a morning and an afternoon slot per day, and
 * writes the user's edits back to the database. On load, the vehicle is picked through a selector
 * dialog unless the caller set DirectFlg. Then the year and month combos, the 42 day cells with
 * two name labels each, and the vehicle name are set up before the first draw. DisplayCalender
 * redraws by clearing the grid, placing the month's days from the weekday of the first, and
 * filling names and holiday colours from one joined query; double-clicking a name label toggles
 * that slot between empty and the logged-in user. Registering deletes every slot of the shown days
 * and re-inserts the filled ones in one transaction, and m_bChengeAns decides whether closing asks
 * for confirmation.
 */
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProcessManagement.Forms.SubForms
{
    public partial class FrmVehicleCalendar : Form
    {
        #region 定数

        private const int s_ActionSchdeuleLength = 30;
        /// <summary>
        /// Name prefixes of the generated slot labels: index 0 for the first slot (upper row,
        /// morning per the legend label), index 1 for the second slot (lower row, afternoon).
        /// Reservation_DoubleClick reads them back to find which arrays to change.
        /// </summary>
        private readonly string[] FixLableName = new string[] { "VSD1_", "VSD2_" };

        #endregion 定数

        // ロガーを取得
        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 変数

        /// <summary>
        /// Starts true so that the TextChanged handlers of the year and month combos do nothing
        /// while InitActionSchduleCombBox fills and selects them; the load handler sets it false
        /// only after the first DisplayCalender.
        /// </summary>
        private bool m_bInit = true;
        /// <summary>
        /// Set when a slot is toggled by double-click; cleared after each redraw, after registering
        /// and after deleting. While it is true, closing the form asks for confirmation.
        /// </summary>
        private bool m_bChengeAns;
        /// <summary>
        /// The vehicle whose schedule is shown; it keys the vehicle name lookup, the reservation
        /// query and every saved or deleted record.
        /// </summary>
        private int m_SelectVehicleCode;

        /// <summary>
        /// Weekday header labels, Sunday first, collected in InitCreatePage.
        /// </summary>
        private List<Label> m_lblWeek = new List<Label>();
        /// <summary>
        /// The 42 day-number labels, with index = column + week * 7 and column 0 being Sunday.
        /// Non-empty Text marks a day of the shown month, and the other methods find dates by
        /// reading this Text.
        /// </summary>
        private List<Label> m_lblDays = new List<Label>();

        /// <summary>
        /// Person code of the first slot of each cell, indexed like m_lblDays; 0 means empty, and
        /// VehicleSchduleDataEntry skips such slots.
        /// </summary>
        private int[] m_ReservationPersonCode1 = new int[42];
        /// <summary>
        /// Name labels of the first slot, created in InitCreatePage and placed in the table row
        /// just below each day number; until then every element is null, which ClearCalender checks
        /// for.
        /// </summary>
        private Label[] m_ReservationPersonName1 = new Label[42];

        /// <summary>
        /// The same pair for the second slot, placed one table row further down than the first.
        /// </summary>
        private int[] m_ReservationPersonCode2 = new int[42];
        private Label[] m_ReservationPersonName2 = new Label[42];
        /// <summary>
        /// Month preselected in the month combo on load; it is matched against the combo's keys 1
        /// to 12.
        /// </summary>
        private int m_ToMounth;
        /// <summary>
        /// When false on load, the vehicle is chosen through FrmVehicleSelector; when true, the
        /// selector is skipped and SelectVehicleCode must already be set. FormClosing calls
        /// ClsExcute.BackProcess only while it is true, and a cancelled selector sets it true
        /// before closing.
        /// </summary>
        private bool m_DirectFlg;

        /// <summary>
        /// The open help window, or null; btnHelp_Click opens at most one at a time and
        /// FrmHelp_FormClosed resets it.
        /// </summary>
        private Forms.DataEntry.FrmHelp helpfrm;

        #endregion 変数

        #region プロパティ

        /// <summary>
        /// Set by the caller when DirectFlg is true; otherwise overwritten by the selector during
        /// load.
        /// </summary>
        public int SelectVehicleCode { get => m_SelectVehicleCode; set => m_SelectVehicleCode = value; }
        /// <summary>
        /// Set before the form is shown to choose the month displayed first.
        /// </summary>
        public int ToMounth { get => m_ToMounth; set => m_ToMounth = value; }
        public bool DirectFlg { get => m_DirectFlg; set => m_DirectFlg = value; }

        #endregion プロパティ

        #region コンストラクタ

        public FrmVehicleCalendar()
        {
            InitializeComponent();
        }

        #endregion コンストラクタ

        #region デストラクタ

        /// <summary>
        /// Runs on the finalizer thread and forces a full garbage collection; any exception is only
        /// logged.
        /// </summary>
        ~FrmVehicleCalendar()
        {
            try
            {
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion デストラクタ

        #region FrmActionCalendar_Load

        /// <summary>
        /// The order matters: the vehicle code must be known before InitCreatePage looks up the
        /// vehicle name, the combos must hold a year and month before DisplayCalender reads them,
        /// and InitCreatePage must have built the day list and name labels that DisplayCalender
        /// fills.
        /// </summary>
        private void FrmActionCalendar_Load(object sender, EventArgs e)
        {
            try
            {
                if (!m_DirectFlg)
                {
                    if (!VehicleCodeSelector(ref m_SelectVehicleCode))
                    {
                        // A cancelled selection closes the form at once. DirectFlg is set first so
                        // that FormClosing still calls ClsExcute.BackProcess on this path;
                        // m_bChengeAns is still false here, so no confirmation appears.
                        m_DirectFlg = true;
                        Close();
                        return;
                    }
                }


                InitActionSchduleCombBox();

                InitCreatePage();
                DisplayCalender();

                // Nothing has been edited yet, so closing right after load does not prompt.
                m_bChengeAns = false;

                // From here on, changing the year or month combo redraws the calendar.
                m_bInit = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion FrmActionCalendar_Load

        #region FrmActionCalendar_FormClosing

        /// <summary>
        /// The close can be cancelled only through the confirmation dialog. Answering Yes, or
        /// having no unsaved change, lets it proceed.
        /// </summary>
        private void FrmActionCalendar_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bChengeAns)
            {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                    DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (m_DirectFlg)
            {
                ClsExcute.BackProcess();
            }
        }

        #endregion FrmActionCalendar_FormClosing


        #region btnDataEntry_Click

        /// <summary>
        /// Saves the shown month on one connection inside one transaction: every stored slot of the
        /// shown days is deleted, then each filled slot is written back. The connection is closed
        /// in finally whether or not the commit was reached.
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            IOVehicleScheduleData vsdDB = new IOVehicleScheduleData();
            try
            {
                // 変更を保存しますか？
                if (MessageBox.Show("車両予約を更新します、よろしいでしょうか？",
                                    "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                vsdDB.connect();
                vsdDB.beginTran();

                // Deleting first is what makes a cleared slot disappear from the database:
                // VehicleSchduleDataEntry writes only slots that still hold a name and a non-zero
                // code, so a slot emptied by double-click has no row after commit. Both helpers
                // roll back themselves when a delete, insert or update fails, so this method just
                // stops without committing.
                if (VehicleSchduleDataDelete(ref vsdDB) == false) return;
                if (VehicleSchduleDataEntry(ref vsdDB) == false) return;

                vsdDB.commit();

                CommonMotions.EntryEndMessage("車両予約データ");
                // Cleared before Close so that FormClosing does not ask about changes that were
                // just saved.
                m_bChengeAns = false;
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                vsdDB.close();
                vsdDB = null;
            }
        }

        #endregion btnDataEntry_Click

        #region btnDataDelete_Click

        /// <summary>
        /// Removes all rows of the selected year, month and vehicle with one where clause built
        /// from the combos' SelectedValue, then closes the form without the unsaved-change prompt.
        /// </summary>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            IOVehicleScheduleData IOACTDB = new IOVehicleScheduleData();
            try
            {
                // 削 除 ※ よろしいですか？
                if (MessageBox.Show("表示中のデータを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes) return;

                string sWhere = string.Format(" Where TargetYear = {0} And TargetMonth = {1} And VehicleCode = {2}", cmbActionYear.SelectedValue, cmbActionMonth.SelectedValue, m_SelectVehicleCode);
                if (IOACTDB.DeleteAction(sWhere, true) == false) return;

                m_bChengeAns = false;
                CommonMotions.RemoveEndMessage("車両予約データ");
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOACTDB.close();
                IOACTDB = null;
            }
        }

        #endregion btnDataDelete_Click

        #region btnEnd_Click

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion btnEnd_Click


        #region 年月　cmbActionYear_TextChanged　cmbActionMonth_TextChanged

        /// <summary>
        /// Redraws only when the month combo also has text. DisplayCalender reloads from the
        /// database and clears m_bChengeAns, so edits not yet registered are replaced by the stored
        /// data without a prompt.
        /// </summary>
        private void cmbActionYear_TextChanged(object sender, EventArgs e)
        {
            if (m_bInit) return;

            if (cmbActionMonth.Text.Length != 0)
            {
                DisplayCalender();
            }
        }

        /// <summary>
        /// Same guard as the year handler, with the roles of the two combos swapped.
        /// </summary>
        private void cmbActionMonth_TextChanged(object sender, EventArgs e)
        {
            if (m_bInit) return;

            if (cmbActionYear.Text.Length != 0)
            {
                DisplayCalender();
            }
        }

        #endregion 年月　cmbActionYear_TextChanged　cmbActionMonth_TextChanged

        #region 予約追加　Reservation_DoubleClick

        /// <summary>
        /// Toggles one reservation slot: a slot with text is emptied, and an empty slot gets the
        /// logged-in user's code and name. The sender's name gives the slot and the cell. For
        /// example, 'VSD2_15' gives labelNo 15 in the afternoon arrays, which is week 2 (15 / 7)
        /// and column 1 (15 % 7) of the grid. Any double-click sets m_bChengeAns.
        /// </summary>
        private void Reservation_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (!sender.GetType().Equals(typeof(Label))) return;

                Label lblControl = (Label)sender;
                string name = lblControl.Name;

                int labelNo = 0;
                bool bAM = false;
                // Only the first-slot prefix is tested, and any other name is read as a
                // second-slot label, so generated names must keep the two FixLableName prefixes.
                if (name.Contains(FixLableName[0]))
                {
                    labelNo = CommonMotions.cnvInt(name.Replace(FixLableName[0], ""));
                    bAM = true;
                }
                else
                {
                    labelNo = CommonMotions.cnvInt(name.Replace(FixLableName[1], ""));
                }


                // Clearing works on any filled slot, including one booked by another person.
                // lblControl is the same label as the array element, so its Text is cleared twice.
                if (lblControl.Text.Length != 0)
                {
                    if (bAM)
                    {
                        this.m_ReservationPersonCode1[labelNo] = 0;
                        m_ReservationPersonName1[labelNo].Text = "";
                    }
                    else
                    {
                        this.m_ReservationPersonCode2[labelNo] = 0;
                        m_ReservationPersonName2[labelNo].Text = "";
                    }
                    lblControl.Text = string.Empty;
                }
                else
                {

                    if (bAM)
                    {
                        m_ReservationPersonCode1[labelNo] = CommonMotions.LoginUserData.PersonCode;
                        m_ReservationPersonName1[labelNo].Text = CommonMotions.LoginUserData.PersonName;
                    }
                    else
                    {
                        m_ReservationPersonCode2[labelNo] = CommonMotions.LoginUserData.PersonCode;
                        m_ReservationPersonName2[labelNo].Text = CommonMotions.LoginUserData.PersonName;
                    }

                }
                // Set even when the slot only returns to its earlier state, so closing will still
                // prompt.
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion 予約追加　Reservation_DoubleClick


        #region InitActionSchduleCombBox　年月の初期値をセット

        /// <summary>
        /// Fills the year combo with three entries, each keyed by the year number with that number
        /// followed by 年 as text, and the month combo with keys 1 to 12 shown as the number
        /// followed by 月. DisplayCalender strips 年 and 月 from the Text while other methods use
        /// SelectedValue, so key and text must keep describing the same number.
        /// </summary>
        private void InitActionSchduleCombBox()
        {
            try
            {
                // The DataSource is detached before Items.Clear, because a WinForms combo does not
                // allow its Items to be changed while a data source is bound.
                cmbActionYear.DataSource = null;
                cmbActionYear.Items.Clear();
                cmbActionYear.Text = "";

                List<KeyValuePair<int, string>> data = new List<KeyValuePair<int, string>>();
                // yar runs -1, 0 and 1, so the list is ordered last year, this year, next year.
                for (int yar = -1; yar < 2; yar++)
                {
                    int Y = DateTime.Now.Year;
                    KeyValuePair<int, string> Y_Add = new KeyValuePair<int, string>(Y + yar, (Y + yar) + "年");
                    data.Add(Y_Add);
                }

                Forms.ControlsAction.ComboBoxAction.InitDataSetCombBox((ComboBox)cmbActionYear, data, true);
                // Index 1 in that order is the current year.
                this.cmbActionYear.SelectedIndex = 1;

                cmbActionMonth.DataSource = null;
                cmbActionMonth.Items.Clear();
                cmbActionMonth.Text = "";

                List<KeyValuePair<int, string>> Mounth = new List<KeyValuePair<int, string>>();
                for (int M = 1; M < 13; M++)
                {
                    KeyValuePair<int, string> M_Add = new KeyValuePair<int, string>(M, M + "月");
                    Mounth.Add(M_Add);
                }

                Forms.ControlsAction.ComboBoxAction.InitDataSetCombBox((ComboBox)cmbActionMonth, Mounth, true);

                // Selects by key, so ToMounth must be between 1 and 12 to match an item.
                cmbActionMonth.SelectedValue = m_ToMounth;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion InitActionSchduleCombBox　年月の初期値をセット

        #region InitCreatePage　予定表の初期作成

        /// <summary>
        /// Builds the grid: collects the designer's day labels into m_lblDays so that index =
        /// column + week * 7, creates the 84 name labels for the two slots of each of the 42 cells,
        /// and shows the vehicle's name. The lists are only appended to, so a second call would
        /// double m_lblDays.
        /// </summary>
        private void InitCreatePage()
        {
            IOMVehicle IOVDB = new IOMVehicle();
            try
            {
                // リストに追加
                this.m_lblWeek.Add(this.lblWeek01);
                this.m_lblWeek.Add(this.lblWeek02);
                this.m_lblWeek.Add(this.lblWeek03);
                this.m_lblWeek.Add(this.lblWeek04);
                this.m_lblWeek.Add(this.lblWeek05);
                this.m_lblWeek.Add(this.lblWeek06);
                this.m_lblWeek.Add(this.lblWeek07);

                this.m_lblDays.Add(this.lblDay01);
                this.m_lblDays.Add(this.lblDay02);
                this.m_lblDays.Add(this.lblDay03);
                this.m_lblDays.Add(this.lblDay04);
                this.m_lblDays.Add(this.lblDay05);
                this.m_lblDays.Add(this.lblDay06);
                this.m_lblDays.Add(this.lblDay07);
                this.m_lblDays.Add(this.lblDay08);
                this.m_lblDays.Add(this.lblDay09);
                this.m_lblDays.Add(this.lblDay10);
                this.m_lblDays.Add(this.lblDay11);
                this.m_lblDays.Add(this.lblDay12);
                this.m_lblDays.Add(this.lblDay13);
                this.m_lblDays.Add(this.lblDay14);
                this.m_lblDays.Add(this.lblDay15);
                this.m_lblDays.Add(this.lblDay16);
                this.m_lblDays.Add(this.lblDay17);
                this.m_lblDays.Add(this.lblDay18);
                this.m_lblDays.Add(this.lblDay19);
                this.m_lblDays.Add(this.lblDay20);
                this.m_lblDays.Add(this.lblDay21);
                this.m_lblDays.Add(this.lblDay22);
                this.m_lblDays.Add(this.lblDay23);
                this.m_lblDays.Add(this.lblDay24);
                this.m_lblDays.Add(this.lblDay25);
                this.m_lblDays.Add(this.lblDay26);
                this.m_lblDays.Add(this.lblDay27);
                this.m_lblDays.Add(this.lblDay28);
                this.m_lblDays.Add(this.lblDay29);
                this.m_lblDays.Add(this.lblDay30);
                this.m_lblDays.Add(this.lblDay31);
                this.m_lblDays.Add(this.lblDay32);
                this.m_lblDays.Add(this.lblDay33);
                this.m_lblDays.Add(this.lblDay34);
                this.m_lblDays.Add(this.lblDay35);
                this.m_lblDays.Add(this.lblDay36);
                this.m_lblDays.Add(this.lblDay37);
                this.m_lblDays.Add(this.lblDay38);
                this.m_lblDays.Add(this.lblDay39);
                this.m_lblDays.Add(this.lblDay40);
                this.m_lblDays.Add(this.lblDay41);
                this.m_lblDays.Add(this.lblDay42);

                // All 42 day cells start hidden; CreateNewCalender shows only those that hold a
                // day of the selected month.
                foreach (Label l in m_lblDays)
                {
                    l.TabIndex = 0;
                    l.Visible = false;
                }

                // Six weeks of seven cells cover any month, since the highest index ever used is 6
                // + 31 - 1 = 36.
                for (int r = 0; r < 6; r++)
                {
                    for (int c = 0; c < 7; c++)
                    {
                        m_lblDays[c + r * 7].Text = "";

                        m_ReservationPersonName1[c + r * 7] = new Label();
                        m_ReservationPersonName1[c + r * 7].BackColor = System.Drawing.Color.White;
                        m_ReservationPersonName1[c + r * 7].Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                        m_ReservationPersonName1[c + r * 7].ForeColor = System.Drawing.Color.Black;
                        // The name is the slot prefix plus the cell index, for example 'VSD1_9'
                        // for cell 9; Reservation_DoubleClick parses it back.
                        m_ReservationPersonName1[c + r * 7].Name = string.Format("{0}{1}", FixLableName[0], c + r * 7);
                        m_ReservationPersonName1[c + r * 7].TabIndex = c;
                        m_ReservationPersonName1[c + r * 7].TabStop = true;
                        m_ReservationPersonName1[c + r * 7].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        m_ReservationPersonName1[c + r * 7].Size = new System.Drawing.Size(150, 25);
                        // Both slot labels share one DoubleClick handler, which tells them apart
                        // by name.
                        m_ReservationPersonName1[c + r * 7].DoubleClick += new EventHandler(Reservation_DoubleClick);

                        m_ReservationPersonName2[c + r * 7] = new Label();
                        m_ReservationPersonName2[c + r * 7].BackColor = System.Drawing.Color.White;
                        m_ReservationPersonName2[c + r * 7].Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                        m_ReservationPersonName2[c + r * 7].ForeColor = System.Drawing.Color.Black;
                        m_ReservationPersonName2[c + r * 7].Name = string.Format("{0}{1}", FixLableName[1], c + r * 7);
                        m_ReservationPersonName2[c + r * 7].TabIndex = c;
                        m_ReservationPersonName2[c + r * 7].TabStop = true;
                        m_ReservationPersonName2[c + r * 7].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        m_ReservationPersonName2[c + r * 7].Size = new System.Drawing.Size(150, 25);
                        m_ReservationPersonName2[c + r * 7].DoubleClick += new EventHandler(Reservation_DoubleClick);


                        m_ReservationPersonName1[c + r * 7].Visible = false;
                        m_ReservationPersonName2[c + r * 7].Visible = false;

                        // Each week r uses three table rows: the designer puts the day numbers on
                        // row 1 + 3r, the first slot goes on 2 + 3r and the second on 3 + 3r. For
                        // cell 9 (r = 1, c = 2) that is rows 4, 5 and 6 of column 2.
                        CalenderTableLayout.Controls.Add(m_ReservationPersonName1[c + r * 7], c, 2 + (r * 3));
                        CalenderTableLayout.Controls.Add(m_ReservationPersonName2[c + r * 7], c, 3 + (r * 3));

                    }
                }


                // Looks up the vehicle master row by its primary key. A failed select leaves the
                // name label blank, and an empty result throws at VMDataList[0], which the catch
                // only logs.
                string sWhere = IOVDB.CreatePrimarykeyString(m_SelectVehicleCode);


                List<DataModel.VehicleMaster> VMDataList = new List<DataModel.VehicleMaster>();

                if (IOVDB.SelectAction(sWhere, ref VMDataList, true) == false) return;

                lblVehicleName.Text = VMDataList[0].VehicleName;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOVDB.close();
                IOVDB = null;
            }
        }

        #endregion InitCreatePage　予定表の初期作成

        #region DisplayCalender　予定表を表示する

        /// <summary>
        /// Redraws the selected month: counts holiday-master rows between the first and last day,
        /// lets CreateNewCalender lay out the days, then SetCalenderData fills names and holiday
        /// colours. When the count query fails or returns no row, it returns before touching the
        /// grid, so the previous month stays shown.
        /// </summary>
        private void DisplayCalender()
        {
            IOMHolidayCalender HCDB = new IOMHolidayCalender();
            try
            {
                // The first day comes from the combo texts with 年 and 月 removed. The last day is
                // one month later minus one day, so a February start gives the 28th or 29th
                // depending on the year.
                DateTime startDay = CommonMotions.cnvDate(cmbActionYear.Text.Replace("年", "") + "/" + cmbActionMonth.Text.Replace("月", "") + "/" + "1");
                DateTime endDay = startDay.AddMonths(1);
                endDay = endDay.AddDays(-1);
                string sql = "SELECT Count(*) FROM HolidayCalenderMaster";

                // Both bounds pass through ToShortDateString and are parsed with a year/month/day
                // pattern, so the query depends on the current culture's short date format
                // matching that pattern.
                sql += string.Format(" Where STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(Holiday) And DATE(Holiday) <= STR_TO_DATE('{1}','%Y/%m/%d')", startDay.ToShortDateString(), endDay.ToShortDateString());

                System.Collections.ArrayList ReadDataList = new System.Collections.ArrayList();

                if (!HCDB.ExecuteReader(sql, ref ReadDataList, true)) return;

                if (ReadDataList.Count == 0) return;
                // With one or more holidays in the month, CreateNewCalender(false) skips its own
                // Sunday and Saturday colouring, and only dates found in the holiday master get
                // coloured, by SetCalenderData. With none, Sundays turn pink and the Saturdays for
                // which NthWeek reports 2 or 4 turn sky blue.
                if (CommonMotions.cnvInt(((object[])ReadDataList[0])[0]) != 0)
                {
                    CreateNewCalender(false);
                }
                else
                {
                    CreateNewCalender(true);
                }


                SetCalenderData();

                // The grid now matches the database, so any earlier unsaved edits are discarded.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                HCDB.close();
                HCDB = null;
            }
        }

        #endregion DisplayCalender　予定表を表示する

        #region ClearCalender　予定表を白紙にする

        /// <summary>
        /// Resets every cell to a hidden, blank, white state and every slot code to 0, so nothing
        /// from a previous month survives. It is called at the start of each CreateNewCalender.
        /// </summary>
        private void ClearCalender()
        {
            try
            {
                // 表示を初期に戻す
                for (int i = 0; i < m_lblDays.Count; i++)
                {
                    m_lblDays[i].BackColor = System.Drawing.Color.White;
                    m_lblDays[i].Text = "";
                    m_lblDays[i].Visible = false;
                }
                for (int i = 0; i < m_ReservationPersonName1.Length; i++)
                {
                    // The name label arrays hold nulls until InitCreatePage has filled them.
                    if (m_ReservationPersonName1[i] != null)
                    {
                        m_ReservationPersonName1[i].BackColor = System.Drawing.Color.White;
                        m_ReservationPersonName1[i].TabIndex = i;
                        // Every slot loses its tab stop here; CreateNewCalender turns TabStop back
                        // on only for the days it shows.
                        m_ReservationPersonName1[i].TabStop = false;
                        m_ReservationPersonName1[i].Text = "";
                        m_ReservationPersonName1[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        m_ReservationPersonName1[i].Visible = false;
                    }

                    if (m_ReservationPersonName2[i] != null)
                    {
                        m_ReservationPersonName2[i].BackColor = System.Drawing.Color.White;
                        m_ReservationPersonName2[i].TabIndex = i;
                        m_ReservationPersonName2[i].TabStop = false;
                        m_ReservationPersonName2[i].Text = "";
                        m_ReservationPersonName2[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        m_ReservationPersonName2[i].Visible = false;
                    }

                    m_ReservationPersonCode1[i] = 0;
                    m_ReservationPersonCode2[i] = 0;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion ClearCalender　予定表を白紙にする

        #region CreateNewCalender　予定表を作成

        /// <summary>
        /// Places day numbers 1 to n starting in the column of the first day's weekday, Sunday
        /// being column 0 under the 日 header, and makes those cells and their two slot labels
        /// visible. When bNoneData is true, the month has no holiday-master rows and weekend
        /// colours are applied here.
        /// </summary>
        private void CreateNewCalender(bool bNoneData)
        {
            try
            {
                // 予定表を白紙にする
                ClearCalender();

                // 現在選択されている年月を取得
                string nowY = cmbActionYear.SelectedValue.ToString();
                string nowM = cmbActionMonth.SelectedValue.ToString();

                int iMonthDays = DateTime.DaysInMonth(CommonMotions.cnvInt(nowY), CommonMotions.cnvInt(nowM));
                // Casting DayOfWeek to int gives 0 for Sunday to 6 for Saturday, which is the cell
                // index of day 1.
                int iFirstDayWeek = (int)CommonMotions.cnvDate(nowY + "/" + nowM + "/01").DayOfWeek;


                int iDayCount = 1;
                // Worked case: a 31-day month whose first day is a Wednesday gives iFirstDayWeek
                // 3, so i runs from 3 to 33, and cells 0 to 2 and 34 to 41 stay hidden and blank.
                for (int i = iFirstDayWeek; i < iFirstDayWeek + iMonthDays; i++)
                {
                    if (iDayCount > iMonthDays) break;
                    m_lblDays[i].Text = iDayCount.ToString();
                    if (bNoneData)
                    {
                        DateTime refDay = CommonMotions.cnvDate(nowY + "/" + nowM + "/" + iDayCount.ToString("00"));
                        System.DayOfWeek refDayOfWeek = refDay.DayOfWeek;
                        int iSaturWeek = CommonMotions.NthWeek(refDay);

                        if (refDayOfWeek == DayOfWeek.Sunday) m_lblDays[i].BackColor = System.Drawing.Color.LightPink;
                        else if (refDayOfWeek == DayOfWeek.Saturday)
                        {
                            // Only Saturdays for which CommonMotions.NthWeek returns 2 or 4 are
                            // coloured; other Saturdays stay white.
                            if (iSaturWeek == 2 || iSaturWeek == 4)
                            {
                                m_lblDays[i].BackColor = System.Drawing.Color.LightSkyBlue;
                            }
                        }
                    }
                    // Only shown days become tab stops again, after ClearCalender turned all of
                    // them off.
                    m_ReservationPersonName1[i].TabStop = true;
                    m_ReservationPersonName2[i].TabStop = true;
                    m_lblDays[i].Visible = true;
                    m_ReservationPersonName1[i].Visible = true;
                    m_ReservationPersonName2[i].Visible = true;
                    iDayCount++;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion CreateNewCalender　予定表を作成

        #region SetCalenderData　予約データを元に予定表に表示する

        /// <summary>
        /// Loads the month's reservations and holidays with one query and writes them onto the
        /// cells already laid out by CreateNewCalender. Rows come back ordered by date, then by
        /// slot, so both slots of a day arrive together.
        /// </summary>
        private void SetCalenderData()
        {
            IOMHolidayCalender HCDB = new IOMHolidayCalender();
            try
            {
                string nowY = cmbActionYear.Text.Replace("年", "");
                string nowM = cmbActionMonth.Text.Replace("月", "");

                // SELECT文を作成  参照先(映し出す場所)  参照元(参照する場所)
                string sql = "SELECT";
                sql += " DATE_FORMAT(t1.d, '%Y/%m/%d') TEMPLATE,"; //参照先
                sql += " DATE_FORMAT(C.HOLIDAY, '%Y/%m/%d') HOLIDAY,"; //参照先

                sql += " DATE_FORMAT(D.TargetDate, '%Y/%m/%d') Target,"; //参照元
                sql += " D.MorningAfternoon,";
                sql += " D.PERSONCODE,";
                sql += " E.PersonName";
                sql += " FROM";

                // t1 is a template of every date of the month, built by combining yearmaster,
                // monthmaster and daymaster for the chosen year and month.
                sql += " (SELECT A1.years, A2.month, A3.days, CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) AS DATE) AS d"; //参照先をテンプレートデータとしてセットする
                sql += " FROM yearmaster AS A1, monthmaster AS A2, daymaster AS A3";

                sql += string.Format(" WHERE A1.years = {0}", nowY);
                sql += string.Format(" AND A2.month = {0}", nowM);
                // Day numbers that do not form a real date, such as 31 in a 30-day month, cast to
                // NULL and are dropped here, so t1 holds only valid dates.
                sql += " AND CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) AS DATE) IS NOT NULL) t1";

                sql += " LEFT JOIN HOLIDAYCALENDERMASTER C ON C.HOLIDAY = t1.d"; //祝日チェック
                // The vehicle condition sits in the ON clause, not in WHERE, so dates with no
                // reservation for this vehicle still come back, with NULL schedule columns.
                sql += " LEFT JOIN VehicleScheduleData D ON D.TargetDate = t1.d"; //参照元をキー項目を条件にjoinする
                sql += string.Format(" AND D.VehicleCode = {0}", m_SelectVehicleCode);
                sql += " LEFT JOIN personinchargemaster E ON E.PersonCode = D.PERSONCODE";

                sql += " ORDER BY t1.d , D.MorningAfternoon";


                System.Collections.ArrayList ReadDataList = new System.Collections.ArrayList();
                if (!HCDB.ExecuteReader(sql, ref ReadDataList, true)) return;

                if (ReadDataList.Count == 0) return;

                int CalCode = m_lblDays.Count;
                int key = 0;
                DateTime RefDate = DateTime.MinValue;
                DateTime HolidayDate = DateTime.MinValue;
                int iReservationNo = 0;

                foreach (Object[] linedata in ReadDataList)
                {
                    // 表示するテンプレートのすべてのラベルの日付を確認し
                    //保存しているテンプレートが表示するテンプレートの場所を見つける
                    RefDate = CommonMotions.cnvDate(linedata[0]);

                    // Finds the cell showing this date's day number. After ClearCalender only the
                    // current month's cells have text, so each day number matches one cell.
                    for (int j = 0; j < CalCode; j++)
                    {
                        if (m_lblDays[j].Text.Length != 0)
                            if (CommonMotions.cnvInt(m_lblDays[j].Text) == RefDate.Day)
                            {
                                key = j;
                                break;
                            }
                    }

                    // TEMPLATE, HOLIDAY, Target, MorningAfternoon, PERSONCODE, PersonName
                    iReservationNo = CommonMotions.cnvInt(linedata[3]);
                    // Column 3 is MorningAfternoon: 1 fills the first slot, 2 the second, and any
                    // other value leaves both slots untouched.
                    switch (iReservationNo)
                    {
                        case 1:
                            m_ReservationPersonCode1[key] = CommonMotions.cnvInt(linedata[4]);
                            m_ReservationPersonName1[key].Text = CommonMotions.cnvString(linedata[5]);
                            break;
                        case 2:
                            m_ReservationPersonCode2[key] = CommonMotions.cnvInt(linedata[4]);
                            m_ReservationPersonName2[key].Text = CommonMotions.cnvString(linedata[5]);
                            break;
                    }

                    // Column 1 is filled only when the date is in the holiday master. When it
                    // converts to something other than DateTime.MinValue, a Saturday holiday gets
                    // sky blue and any other holiday pink, whether or not CreateNewCalender
                    // coloured weekends.
                    HolidayDate = CommonMotions.cnvDate(linedata[1]);
                    if (HolidayDate != DateTime.MinValue)
                    {
                        if (HolidayDate.DayOfWeek == System.DayOfWeek.Saturday)
                        {
                            m_lblDays[key].BackColor = System.Drawing.Color.LightSkyBlue;
                        }
                        else
                        {
                            m_lblDays[key].BackColor = System.Drawing.Color.LightPink;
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
                HCDB.close();
                HCDB = null;
            }
        }

        #endregion SetCalenderData　予約データを元に予定表に表示する

        #region CalenderDataLoad　祝日を取得し表示する

        /// <summary>
        /// Colours each shown day found in the holiday master, with one primary-key query per day:
        /// Saturdays sky blue, other days pink, the same colours as the holiday branch of
        /// SetCalenderData.
        /// </summary>
        private void CalenderDataLoad()
        {
            IOMHolidayCalender HCDB = new IOMHolidayCalender();
            try
            {
                string nowY = cmbActionYear.Text.Replace("年", "");
                int nowM = CommonMotions.cnvInt(cmbActionMonth.Text.Replace("月", ""));

                int CalCode = m_lblDays.Count;

                for (int i = 0; i < CalCode; i++)
                {
                    if (m_lblDays[i].Text.Length != 0)
                    {
                        int Mounth = CommonMotions.cnvInt(m_lblDays[i].Text);
                        DateTime Refday = CommonMotions.cnvDate(cmbActionYear.SelectedValue.ToString() + "/" + cmbActionMonth.SelectedValue.ToString() + "/" + m_lblDays[i].Text);
                        DayOfWeek refDayOfWeek = Refday.DayOfWeek;

                        string sWhere = HCDB.CreatePrimarykeyString(Refday);

                        List<DataModel.HolidayCalenderMaster> HCMDataList = new List<DataModel.HolidayCalenderMaster>();

                        if (HCDB.SelectAction(sWhere, ref HCMDataList, true))
                        {
                            if (HCMDataList.Count != 0)
                            {
                                if (refDayOfWeek == DayOfWeek.Saturday)
                                {
                                    m_lblDays[i].BackColor = System.Drawing.Color.LightSkyBlue;
                                }
                                else
                                {
                                    m_lblDays[i].BackColor = System.Drawing.Color.LightPink;
                                }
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
                HCDB.close();
                HCDB = null;
            }
        }

        #endregion CalenderDataLoad　祝日を取得し表示する




        #region SetVehicleCalenderData　車両予約データを元に予定表に担当者を表示する

        /// <summary>
        /// Fills both slots of every shown day with separate primary-key queries, up to two
        /// schedule selects and two person selects per day. A slot is written only when both its
        /// schedule row and the matching person row exist.
        /// </summary>
        private void SetVehicleCalenderData()
        {
            IOVehicleScheduleData vsdDB = new IOVehicleScheduleData();
            IOMPersonInCharge PICDB = new IOMPersonInCharge();
            try
            {
                int CalCode = m_lblDays.Count;

                for (int i = 0; i < CalCode; i++)
                {
                    if (m_lblDays[i].Text.Length != 0)
                    {
                        DateTime RefDate = CommonMotions.cnvDate(cmbActionYear.SelectedValue.ToString() + "/" + cmbActionMonth.SelectedValue.ToString() + "/" + m_lblDays[i].Text);

                        for (int j = 1; j <= 2; j++)
                        {

                            string sWhere = vsdDB.CreatePrimarykeyString(RefDate, m_SelectVehicleCode, j);
                            List<DataModel.VehicleScheduleData> VSDDataList = new List<DataModel.VehicleScheduleData>();

                            if (vsdDB.SelectAction(sWhere, ref VSDDataList, true))
                            {
                                if (VSDDataList.Count != 0)
                                {
                                    string PICsWhere = PICDB.CreatePrimarykeyString(VSDDataList[0].PersonCode);
                                    List<DataModel.PersonInChargeMaster> PICSDataList = new List<DataModel.PersonInChargeMaster>();
                                    if (PICDB.SelectAction(PICsWhere, ref PICSDataList, true))
                                    {
                                        if (PICSDataList.Count != 0)
                                        {
                                                if (j == 1)
                                                {
                                                    m_ReservationPersonCode1[i] = PICSDataList[0].PersonCode;
                                                    m_ReservationPersonName1[i].Text = PICSDataList[0].PersonName;
                                                }
                                                else
                                                {
                                                    m_ReservationPersonCode2[i] = PICSDataList[0].PersonCode;
                                                    m_ReservationPersonName2[i].Text = PICSDataList[0].PersonName;
                                                }

                                        }
                                    }
                                }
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
                vsdDB.close();
                vsdDB = null;
                PICDB.close();
                PICDB = null;
            }
        }

        #endregion SetVehicleCalenderData　車両予約データを元に予定表に担当者を表示する






        #region VehicleSchduleDataEntry　予約内容登録

        /// <summary>
        /// Writes each filled slot of the shown days as one VehicleScheduleData record within the
        /// caller's transaction, inserting when no row matches the key and updating otherwise. It
        /// shows a message and returns false on the first failure; insert and update failures also
        /// roll back the transaction.
        /// </summary>
        private bool VehicleSchduleDataEntry(ref IOVehicleScheduleData vsdDB)
        {
            try
            {
                int CalcCode = m_lblDays.Count;

                List<DataModel.VehicleScheduleData> VSDDataList = new List<DataModel.VehicleScheduleData>();
                for (int i = 0; i < CalcCode; i++)
                {
                    if (m_lblDays[i].Text.Length != 0)
                    {

                        for (int key = 1; key <= 2; key++)
                        {
                            int iPersonCode = 0;
                            if (key == 1)
                            {
                                // A slot is saved only when both its name text and its code are
                                // set. Emptied slots are skipped, and together with the deletion
                                // pass run before, this leaves no row for them.
                                if ((m_ReservationPersonName1[i].Text.Length == 0) || (m_ReservationPersonCode1[i] == 0)) continue;
                                iPersonCode = this.m_ReservationPersonCode1[i] ;
                            }
                            else
                            {
                                if ((m_ReservationPersonName2[i].Text.Length == 0) || (m_ReservationPersonCode2[i] == 0)) continue;
                                iPersonCode = this.m_ReservationPersonCode2[i] ;
                            }

                            int iYear = CommonMotions.cnvInt(cmbActionYear.SelectedValue.ToString());
                            int iMonth = CommonMotions.cnvInt(cmbActionMonth.SelectedValue.ToString());
                            int iDay = CommonMotions.cnvInt(m_lblDays[i].Text);

                            DataModel.VehicleScheduleData nRec = new DataModel.VehicleScheduleData();
                            // TargetDate is rebuilt from the selected year and month and the
                            // cell's day text, and the same numbers go into TargetYear,
                            // TargetMonth and TargetDay; MorningAfternoon is the loop key, 1 or 2.
                            nRec.TargetDate = CommonMotions.cnvDate(iYear.ToString() + "/" + iMonth.ToString() + "/" + iDay.ToString());
                            nRec.MorningAfternoon = key;
                            nRec.VehicleCode = m_SelectVehicleCode;
                            nRec.PersonCode = iPersonCode;
                            nRec.TargetYear = iYear;
                            nRec.TargetMonth = iMonth;
                            nRec.TargetDay = iDay;


                            // Rows are matched by date, vehicle and slot, the same three values
                            // used by the deletion pass.
                            string sWhere = vsdDB.CreatePrimarykeyString(nRec.TargetDate, m_SelectVehicleCode, key);

                            VSDDataList.Clear();

                            if (vsdDB.SelectAction(sWhere, ref VSDDataList, false) == false)
                            {
                                MessageBox.Show("登録確認に失敗しました。", "登録エラー",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }

                            if (VSDDataList.Count == 0)
                            {
                                // 新規なのでInsert
                                VSDDataList.Clear();
                                VSDDataList.Add(nRec);

                                if (vsdDB.OneRecInsertAction(nRec, false) == false)
                                {
                                    // Rolls back the whole transaction, including the deletions
                                    // already done by VehicleSchduleDataDelete.
                                    vsdDB.rollback();
                                    MessageBox.Show("登録に失敗しました。", "登録エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            else
                            {
                                if (vsdDB.UpdateAction(sWhere, nRec, false) == false)
                                {
                                    vsdDB.rollback();
                                    MessageBox.Show("更新に失敗しました。", "登録エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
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

        #endregion VehicleSchduleDataEntry　予約内容登録

        #region VehicleSchduleDataDelete　予約データの削除

        /// <summary>
        /// Deletes the stored row of each slot of each shown day, if there is one, using the
        /// caller's connection and transaction. A failed select shows a message and returns false;
        /// a failed delete also rolls back before returning false.
        /// </summary>
        private bool VehicleSchduleDataDelete(ref IOVehicleScheduleData vsdDB)
        {
            try
            {
                int CalCode = m_lblDays.Count;

                List<DataModel.VehicleScheduleData> VSDDataList = new List<DataModel.VehicleScheduleData>();
                for (int i = 0; i < CalCode; i++)
                {
                    if (m_lblDays[i].Text.Length != 0)
                    {
                        for (int key = 1; key <= 2; key++)
                        {

                            int iYear = CommonMotions.cnvInt(cmbActionYear.SelectedValue.ToString());
                            int iMonth = CommonMotions.cnvInt(cmbActionMonth.SelectedValue.ToString());
                            int iDay = CommonMotions.cnvInt(m_lblDays[i].Text);

                            DataModel.VehicleScheduleData nRec = new DataModel.VehicleScheduleData();
                            nRec.TargetDate = CommonMotions.cnvDate(iYear.ToString() + "/" + iMonth.ToString() + "/" + iDay.ToString());
                            nRec.MorningAfternoon = key;
                            nRec.VehicleCode = m_SelectVehicleCode;

                            string sWhere = vsdDB.CreatePrimarykeyString(nRec.TargetDate, m_SelectVehicleCode, key);

                            VSDDataList.Clear();

                            if (vsdDB.SelectAction(sWhere, ref VSDDataList, false) == false)
                            {
                                MessageBox.Show("登録確認に失敗しました。", "登録エラー",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }

                            // Selecting first means only existing rows are deleted, so empty slots
                            // cause no delete call.
                            if (VSDDataList.Count != 0)
                            {
                                if (vsdDB.DeleteAction(sWhere, false) == false)
                                {
                                    vsdDB.rollback();
                                    MessageBox.Show("更新に失敗しました。", "削除エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }

                            }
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

        #endregion VehicleSchduleDataDelete　予約データの削除


        #region VehicleCodeSelector　登録する車両を選択

        /// <summary>
        /// Shows the vehicle selector modally and copies its VehicleCode into the ref parameter
        /// unless EndButton is Cancel; the dialog is disposed in every case. Returns false on
        /// cancel or on any exception.
        /// </summary>
        private bool VehicleCodeSelector(ref int VehicleCode)
        {
            FrmVehicleSelector frmSl = new FrmVehicleSelector();
            try
            {
                frmSl.ShowDialog();

                if (frmSl.EndButton == DialogResult.Cancel) return false;
                VehicleCode = frmSl.VehicleCode;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                frmSl.Dispose();
                frmSl = null;
            }
        }

        #endregion VehicleCodeSelector　登録する車両を選択

        #region btnHelp_Click
        /// <summary>
        /// Opens the help window without blocking, owned by this form, unless one is already open.
        /// Its FormClosed handler clears helpfrm so that the button works again.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                if (helpfrm != null)
                    return;
                helpfrm = new Forms.DataEntry.FrmHelp();
                helpfrm.FormClosed += FrmHelp_FormClosed;
                helpfrm.ProcessNo = 204;
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }
        #endregion btnHelp_Click

        /// <summary>
        /// Disposes the closed help window, clears the reference so that btnHelp_Click can open a
        /// new one, and brings this form back to the front.
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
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
    }
}
