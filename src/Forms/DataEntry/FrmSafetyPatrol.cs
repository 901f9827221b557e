/*
 * Edits one safety patrol request for the construction in m_ConstructionCode and drives its
 * approval workflow. A header row in sfpdata carries the date, time and comment, and rows in
 * sfpdatadetail mark which subcontractors take part. Load runs GetBaseInfoData, then
 * SetTimeComboBox, then InitDataLoad, which fills the approval panels, the header labels, the
 * current record and the company grid in that order. The Prev, Next, date and time controls reload
 * through InitDataLoad, and m_EventLock mutes their handlers while a load is writing to those same
 * controls. Entry and Delete each write through their own transactions, while the petition and
 * approval buttons queue parameters in ClsExcute. m_CloseingProcessOn decides whether FormClosing
 * calls ClsExcute.BackProcess.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.ControlsAction;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 安全パトロール
    /// </summary>
    public partial class FrmSafetyPatrol : Form
    {
        /// <summary>
        /// ログ
        /// </summary>
        private static readonly ILog logger =
                        LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// データ参照区分
        /// </summary>
        private enum DataAction
        {
            /// <summary>
            /// Default for InitDataLoad(): the default branch of SetDetailHeaderData loads the
            /// record for m_OrderNo, or the newest record when m_OrderNo is 0.
            /// </summary>
            NonSelData = 0,
            /// <summary>
            /// Loads the nearest record whose RequestDate is strictly earlier than the date and
            /// time currently selected on screen.
            /// </summary>
            PreviousData,
            /// <summary>
            /// Loads the nearest record whose RequestDate is strictly later than the selected date
            /// and time.
            /// </summary>
            NextData,
            /// <summary>
            /// Loads the record whose RequestDate exactly equals the selected date and time; the
            /// date CloseUp and both time combo handlers use this.
            /// </summary>
            SelectDate,
        }

        /// <summary>
        /// GridのColumn
        /// </summary>
        private enum GridColumn
        {
            /// <summary>
            /// Indexes follow the order of the designer's Columns.AddRange (Column1, Column3,
            /// Column4, Column2), not the column names, so the two must change together.
            /// </summary>
            No = 0,
            /// <summary>
            /// Hidden column holding the company code. SFPDetailDataEntry treats 0 or an empty
            /// value as a filler row and skips it.
            /// </summary>
            SubCnstrCode = 1,
            /// <summary>
            /// SetGridData resets this column to s_GridMainColWidth on every load and may widen it.
            /// </summary>
            SubCnstrName = 2,
            /// <summary>
            /// Check box column. SFPDetailDataEntry casts its value straight to bool, so every row
            /// added, filler rows included, must put a bool here.
            /// </summary>
            ChkVal = 3,

        }

        /// <summary>従業員コード</summary>
        private int m_PersonCode;

        /// <summary>工事コード</summary>
        private int m_ConstructionCode;

        /// <summary>詳細データ変更許可</summary>
        private bool m_EditLock;

        /// <summary>処理№</summary>
        private int m_OrderNo;

        /// <summary>
        /// グリッド詳細.Column[2]のWidth
        /// </summary>
        private int s_GridMainColWidth = 630;

        /// <summary>
        /// 承認レベル
        /// </summary>
        private string s_MyApproval = ClsExcute.AppovalList[13];

        /// <summary>
        /// 情報変更フラグ
        /// </summary>
        private bool m_DataChangeFlg = false;

        /// <summary>イベントロックフラグ</summary>
        private bool m_EventLock = true;

        /// <summary>工事基本情報モデル（共通）</summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();

        /// <summary>Parentから起動したか</summary>
        private bool m_SubForm = false;

        /// <summary>Parentを終了させるか</summary>
        private bool m_ParentEnd = false;

        /// <summary>クロージングプロセスを行うか？</summary>
        private bool m_CloseingProcessOn = true;

        /// <summary>承認パネルリスト</summary>
        private List<Panel> m_ApplPnlList = new List<Panel>();

        /// <summary>「？」ボタン用ヘルプフォーム</summary>
        private FrmHelp helpfrm = null;

        /// <summary>
        /// 従業員コード プロパティ
        /// </summary>
        public int PersonCode
        {
            // Written to SFPData.PersonCode on registration. The applicant label shows the
            // logged-in user or the stored person name, not this value.
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }

        /// <summary>
        /// 現場コード プロパティ
        /// </summary>
        public int ConstructionCode
        {
            // Must be set before Load: GetBaseInfoData keys on it and the form closes itself when
            // no base information is found.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        /// <summary>
        /// 詳細データ入力区分 プロパティ
        /// </summary>
        public bool EditLock
        {
            // If true at the end of Load, SeeModeLock runs; DispApprovalControl can also set it
            // during the first load.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// 処理№ プロパティ
        /// </summary>
        public int OrderNo
        {
            // A non-zero value restricts the initial load to that OrderNo; 0 loads the newest
            // request for the construction.
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        /// <summary>
        /// サブフォーム プロパティ
        /// </summary>
        public bool SubForm
        {
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// Parentを終了させるか？ プロパティ
        /// </summary>
        public bool ParentEnd
        {
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSafetyPatrol()
        {
            // The designer wires the change handlers here. m_EventLock starts true, so those
            // handlers ignore events until Load clears it.
            InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmSafetyPatrol()
        {
            // Any exception from the collection is caught and logged, so none escapes the
            // finalizer.
            try
            {
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
        }

        /// <summary>
        /// フォームクロージング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSafetyPatrol_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_DataChangeFlg is reset to false by Load and by each successful InitDataLoad, and
            // is set true in this class only inside PetitionButtonProc.
            if (m_DataChangeFlg)
            {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    // Cancelling keeps the form open, and the early return also skips BackProcess.
                    e.Cancel = true;
                    return;
                }
            }
            // Starts true and is cleared by a successful petition and by the four approval
            // buttons, so only an ordinary close (End, after Entry or Delete, or a failed Load)
            // calls BackProcess.
            if (m_CloseingProcessOn)
            {
                ClsExcute.BackProcess();
            }
        }

        /// <summary>
        /// 登録ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // DataEntryProcess shows its own validation or error messages, so a false result just
            // leaves the form open without a success message.
            if (!DataEntryProcess())
            {
                return;
            }
            CommonMotions.EntryEndMessage("安全パトロールデータ");
            Close();
        }

        /// <summary>
        /// 削除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // DataRemoveProcess also returns false when the user declines either confirmation, so
            // cancelling leaves the form as it is.
            if (!DataRemoveProcess())
            {
                return;
            }
            CommonMotions.RemoveEndMessage("安全パトロールデータ");
            Close();
        }

        /// <summary>
        /// 終了ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 画面ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSafetyPatrolList_Load(object sender, EventArgs e)
        {
            // Fills m_ConstructionBaseInfo; its ConstructionCode is what the petition and approval
            // paths pass to ClsExcute.
            if (!GetBaseInfoData())
            {
                // Closing from inside Load still raises FormClosing; m_DataChangeFlg is false
                // here, so no prompt appears and BackProcess runs.
                MessageBox.Show("工事基本情報が存在しません", "エラー表示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // The combos must hold their items before InitDataLoad, because the loaders set
            // SelectedValue and Text on them and GetSelectDateTime reads SelectedValue.
            SetTimeComboBox();
            InitDataLoad();
            // This checks the flag after InitDataLoad, so a lock set by DispApprovalControl during
            // the first load takes effect too.
            if (m_EditLock)
            {
                SeeModeLock();
            }
            // Covers the path where InitDataLoad returned early without resetting its flags, so
            // the handlers are live from this point on.
            m_DataChangeFlg = false;
            m_EventLock = false;
        }

        /// <summary>
        /// キーダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSafetyPatrolList_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, the form sees the key first. Enter moves focus forward like Tab,
            // and Shift+Enter moves it backward.
            if (e.KeyCode == Keys.Enter && !e.Alt && !e.Control)
            {
                this.ProcessTabKey(!e.Shift);

                // Both flags are set so the Enter key is not also passed to the focused control
                // after focus has moved.
                e.Handled = true;
                e.SuppressKeyPress = true;  //これが必要
            }
        }

        /// <summary>
        /// 申請ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            PetitionButtonProc();
            // PetitionButtonProc clears this only once the workflow step has been queued, so
            // FormClosing then skips BackProcess. Otherwise the form stays open.
            if (m_CloseingProcessOn)
            {
                return;
            }
            Close();
        }

        /// <summary>
        /// 承認ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            // Unlike the petition button, this closes whether or not ApprovalButtonProc queued
            // anything, and the flag is cleared first so FormClosing skips BackProcess.
            ApprovalButtonProc();
            m_CloseingProcessOn = false;
            Close();
        }

        /// <summary>
        /// 承認ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOnApproval_Click(object sender, EventArgs e)
        {
            // After the approval update, ClearProcess runs and the flag is already false, so
            // FormClosing does not call BackProcess as well. The form closes even when the check
            // or confirmation stopped the update.
            OnApprovalButtonProc();
            m_CloseingProcessOn = false;
            ClsExcute.ClearProcess();
            Close();
        }

        /// <summary>
        /// 保留ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOnHold_Click(object sender, EventArgs e)
        {
            // Same close sequence as the approve button: the hold update, then the flag,
            // ClearProcess and Close, whatever the outcome.
            OnHoldButtonProc();
            m_CloseingProcessOn = false;
            ClsExcute.ClearProcess();
            Close();
        }

        /// <summary>
        /// 不承認ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            // Same close sequence as approve and hold, including when the last-approver check
            // refused the rejection.
            NotApprovalButtonProc();
            m_CloseingProcessOn = false;
            ClsExcute.ClearProcess();
            Close();
        }

        /// <summary>
        /// 前申請ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProv_Click(object sender, EventArgs e)
        {
            // The pivot is the date and time currently on screen, so repeated clicks step back one
            // stored request at a time.
            InitDataLoad((int)DataAction.PreviousData);
        }

        /// <summary>
        /// 次申請ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Steps forward from the on-screen date and time; when nothing later exists, the
            // screen switches to a new, empty request.
            InitDataLoad((int)DataAction.NextData);
        }

        /// <summary>
        /// 要請日コンボボックスクローズアップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtPatrolDate_CloseUp(object sender, EventArgs e)
        {
            // InitDataLoad sets this lock while it writes the date, so a load never starts another
            // load.
            if (m_EventLock)
            {
                return;
            }

            // CloseUp fires only when the calendar drop-down closes, so keyboard edits to the date
            // do not reload.
            InitDataLoad((int)DataAction.SelectDate);
        }

        /// <summary>
        /// 要請時間コンボボックス時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTimeHour_TextChanged(object sender, EventArgs e)
        {
            // SetTimeComboBox, ClrDetailHeader and SetGridData all change this text while the lock
            // is set; only user changes get through.
            if (m_EventLock)
            {
                return;
            }

            InitDataLoad((int)DataAction.SelectDate);
        }

        /// <summary>
        /// 要請分コンボボックス時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTimeMinutes_TextChanged(object sender, EventArgs e)
        {
            if (m_EventLock)
            {
                return;
            }

            InitDataLoad((int)DataAction.SelectDate);
        }

        /// <summary>
        /// 「？」ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Allows a single help window; clicks while one is open do nothing until
                // FrmHelp_FormClosed clears the field.
                if (helpfrm != null)
                {
                    return;
                }

                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = 43;
                // Shown modeless and owned by this form, so this form stays usable while help is
                // open.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clearing the field lets the next "?" click open a fresh help form, and Activate
                // returns focus here.
                helpfrm.Dispose();
                helpfrm = null;
                System.GC.Collect();
                Activate();
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
        }

        #region プライベート メソッド
        /// <summary>
        /// 工事基本情報取得
        /// </summary>
        /// <returns>true:正常 false:エラー</returns>
        private bool GetBaseInfoData()
        {
            IOConstructionBaseInfo cbiDB = new IOConstructionBaseInfo();

            try
            {
                // The key string comes from the construction code alone, and the read passes true,
                // as do the other reads that run outside an explicit transaction.
                string primary = cbiDB.CreatePrimarykeyString(m_ConstructionCode);

                // A false return means the read failed or found no row; Load treats both as
                // missing base information.
                if (!cbiDB.SelectAction(primary, ref m_ConstructionBaseInfo, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
            finally
            {
                // Runs on every path, including early returns and exceptions.
                cbiDB.close();
                cbiDB = null;
            }
        }

        /// <summary>
        /// 画面の内容を初期表示起動
        /// </summary>
        /// <param name="bInit">データ参照ボタン押下</param>
        private void InitDataLoad(int bInit = 0)
        {
            try
            {
                 // Set before any control is touched, because the steps below change the date and
                 // the combo text, which raise the reload handlers.
                 m_EventLock = true;

                // 承認パネルの表示設定
                DispApprovalControl();

                // ヘッダー情報の設定
                if (!SetHeaderData())
                {
                    // Skips the detail and grid load; m_EventLock and m_DataChangeFlg are left as
                    // they were set above.
                    return;
                }

                // ヘッダー情報（明細）の設定
                SetDetailHeaderData(bInit);

                // Runs even when SetDetailHeaderData found nothing. The grid is then built for the
                // on-screen date and time and the new lblDataCount, so the grid shows no checked
                // companies.
                SetGridData();

                // Reached only when the steps above completed without throwing; the catch path
                // leaves the lock set.
                m_EventLock = false;
                m_DataChangeFlg = false;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
        }

        /// <summary>
        /// Headerのクリア
        /// </summary>
        private void ClrDetailHeader()
        {
            try
            {
                // The default of tomorrow at 10:00 is the earliest day that DispFeildCheck
                // accepts, since today or earlier is rejected.
                dtPatrolDate.Value = DateTime.Today.AddDays(1);
                // SelectedValue matches the int keys built in SetTimeComboBox: 10 selects "10" and
                // 0 selects "00".
                cmbTimeHour.SelectedValue = 10;
                cmbTimeMinutes.SelectedValue = 0;
                // SetDetailHeaderData overwrites these with the loaded record's DataCount and
                // OrderNo right after this clear.
                lblDataCount.Text = "0";
                lblOrderNo.Text = "0";
                textBox1.Text = string.Empty;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
        }

        /// <summary>
        /// Headerへ初期表示データ一式設定
        /// </summary>
        /// <param name="bInit">データ参照区分</param>
        /// <returns></returns>
        private bool SetDetailHeaderData(int bInit = 0)
        {
            // Returns true only when a record was found and shown. A false result means either a
            // read failure or no match, and InitDataLoad ignores it either way.
            IOSFPData sfpDB = new IOSFPData();

            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("select");
                sbSQL.Append(" A.ConstructionCode");
                // Result columns by index: 0 construction, 1 request date text, 2 person, 3
                // DataCount, 4 comment, 5 approval status, 6 approver, 7 person name, 8 OrderNo.
                sbSQL.Append(", DATE_FORMAT(A.RequestDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(", A.PersonCode");
                sbSQL.Append(", A.DataCount");
                sbSQL.Append(", A.StringValue");
                sbSQL.Append(", App.ApprovalStatus");
                sbSQL.Append(", App.PersonCode");
                sbSQL.Append(", B.PersonName");
                sbSQL.Append(", A.OrderNo");
                sbSQL.Append(" from sfpdata as A");
                // LEFT JOINs keep requests that have no approval row or no person master row, and
                // SeqNo = 1 matches only the first approval step.
                sbSQL.Append(" LEFT JOIN processapproval as App");
                sbSQL.Append(" ON App.ConstructionCode = A.ConstructionCode");
                sbSQL.AppendFormat(" AND App.ApprovalCode = {0}", 13);
                sbSQL.Append(" AND App.OrderNo = A.OrderNo");
                sbSQL.Append(" AND App.SeqNo = 1");
                sbSQL.Append(" LEFT JOIN personinchargemaster as B on B.PersonCode = A.PersonCode");
                // m_ConstructionCode is an int, so it is formatted straight into the SQL text.
                sbSQL.AppendFormat(" where A.ConstructionCode = {0}", m_ConstructionCode);

                switch (bInit)
                {
                    case (int)DataAction.PreviousData:
                        // The DateTime is formatted with its default ToString, so STR_TO_DATE
                        // parses it only when the current culture yields the yyyy/MM/dd HH:mm:ss
                        // layout.
                        sbSQL.AppendFormat(" AND A.RequestDate < STR_TO_DATE('{0}', '%Y/%m/%d %H:%i:%s')",
                           GetSelectDateTime());
                        // Descending order puts the nearest earlier request in arrResult[0]. With
                        // the screen at 10:00 and stored requests at 08:00 and 09:00, the 09:00
                        // one is loaded.
                        sbSQL.Append(" ORDER BY A.RequestDate DESC");
                        break;
                    case (int)DataAction.NextData:
                        sbSQL.AppendFormat(" AND A.RequestDate > STR_TO_DATE('{0}', '%Y/%m/%d %H:%i:%s')",
                           GetSelectDateTime());
                        // Ascending order puts the nearest later request first, so Next moves by
                        // one stored request.
                        sbSQL.Append(" ORDER BY A.RequestDate ASC");
                        break;
                    case (int)DataAction.SelectDate:
                        // An exact match with no ORDER BY; if several requests share that minute,
                        // the first row the database returns is shown.
                        sbSQL.AppendFormat(" AND A.RequestDate = STR_TO_DATE('{0}', '%Y/%m/%d %H:%i:%s')",
                           GetSelectDateTime());
                        break;
                    default:
                        // The OrderNo filter applies only on the default load; navigation ignores
                        // m_OrderNo.
                        if (m_OrderNo != 0)
                        {
                            sbSQL.AppendFormat(" AND A.OrderNo = {0}", m_OrderNo);
                        }
                        sbSQL.Append(" ORDER BY A.RequestDate DESC");
                        break;
                }

                ArrayList arrResult = new ArrayList();
                // A read failure returns false before any control changes, so the screen keeps its
                // previous values.
                if (!sfpDB.ExecuteReader(sbSQL.ToString(), ref arrResult, true))
                {
                    return false;
                }

                if (arrResult.Count == 0)
                {
                    // A clicked button holds focus even with TabStop off, so the message appears
                    // only for Prev or Next. Date and time changes and the first load quietly
                    // switch to a new request instead.
                    if (this.ActiveControl == btnProv ||
                        this.ActiveControl == btnNext )
                    {
                        MessageBox.Show("データがありません。", "データ無", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Prepares a new request: the comment is cleared and OrderNo is 0, so
                    // PetitionButtonProc later derives a fresh order number.
                    textBox1.Text = string.Empty;
                    lblOrderNo.Text = "0";
                    // The new DataCount is CreateNextDataCount plus one; if it returns 3, the
                    // label shows 4, and SFPDataEntry saves under that count.
                    lblDataCount.Text = string.Format("{0}", sfpDB.CreateNextDataCount(m_ConstructionCode) + 1);
                    return false;
                }

                // クリア
                ClrDetailHeader();

                // 情報セット
                object[] row = (object[])arrResult[0];
                // The header fields are filled only when the stored date converts to a real value;
                // otherwise the cleared defaults stay.
                if (CommonMotions.cnvDate(row[1]) != DateTime.MinValue)
                {
                    dtPatrolDate.Value = CommonMotions.cnvDate(row[1]);
                    // The hour and minute are matched against the int keys of the combos; the
                    // minute list holds only multiples of 10.
                    cmbTimeHour.SelectedValue = CommonMotions.cnvDate(row[1]).Hour;
                    cmbTimeMinutes.SelectedValue = CommonMotions.cnvDate(row[1]).Minute;
                    lblDataCount.Text = CommonMotions.cnvInt(row[3]).ToString();
                    lblOrderNo.Text = CommonMotions.cnvInt(row[8]).ToString();
                    textBox1.Text = CommonMotions.cnvString(row[4]);
                    // Replaces the logged-in user's name, which SetHeaderData put there, with the
                    // stored person's name when the join found one; the tooltip keeps the earlier
                    // text.
                    if (CommonMotions.cnvString(row[7]).Length != 0)
                    {
                        lblLabel02.Text = CommonMotions.cnvString(row[7]);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
            finally
            {
                sfpDB.close();
                sfpDB = null;
            }
        }

        /// <summary>
        /// グリッドセット
        /// </summary>
        private void SetGridData()
        {
            // Builds one grid row per subcontractor of the construction, checked when a detail row
            // links it to the request shown, then pads the grid to 15 rows.
            IOSFPDataDetail sfpdDB = new IOSFPDataDetail();
            DataGridViewEX dgv = dgvMaster;

            try
            {
                // グリッドの初期化
                dgv.Rows.Clear();

                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("select");
                // Result columns by index: 0 construction, 1 ledger company, 2 company name, 3
                // request date text, 4 person, 5 detail company, 6 approval status, 7 approver.
                sbSQL.Append(" A.ConstructionCode");
                sbSQL.Append(", A.CompanyCode");
                sbSQL.Append(", SubCon.CompanyName");
                sbSQL.Append(", DATE_FORMAT(B.RequestDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(", B.PersonCode");
                sbSQL.Append(", C.CompanyCode");
                sbSQL.Append(", App.ApprovalStatus");
                sbSQL.Append(", App.PersonCode");
                // The ledger drives the row list, so every listed company appears whether or not a
                // request exists yet.
                sbSQL.Append(" from constructionledgerdetail as A");
                sbSQL.Append(" LEFT JOIN subcontractormaster as SubCon");
                sbSQL.Append(" ON SubCon.CompanyCode = A.CompanyCode");
                sbSQL.Append(" LEFT JOIN sfpdata as B");
                sbSQL.Append(" ON B.ConstructionCode = A.ConstructionCode");
                // The request is matched on the on-screen date and time and on lblDataCount, which
                // is why SetDetailHeaderData must run first.
                sbSQL.AppendFormat(" AND B.RequestDate = STR_TO_DATE('{0}', '%Y/%m/%d %H:%i:%s')",
                    GetSelectDateTime());
                sbSQL.AppendFormat(" AND B.DataCount = {0}", CommonMotions.cnvInt(lblDataCount.Text));
                sbSQL.Append(" LEFT JOIN sfpdatadetail as C");
                sbSQL.Append(" ON C.ConstructionCode = B.ConstructionCode");
                sbSQL.Append(" AND C.DataCount = B.DataCount");
                sbSQL.Append(" AND C.SeqNo = C.SeqNo");
                // The detail company code is non-null only when that company has a detail row for
                // the request.
                sbSQL.Append(" AND C.CompanyCode = A.CompanyCode");
                sbSQL.Append(" LEFT JOIN processapproval as App");
                sbSQL.Append(" ON App.ConstructionCode = A.ConstructionCode");
                sbSQL.AppendFormat(" AND App.ApprovalCode = {0}", 13);
                sbSQL.Append(" AND App.OrderNo = B.OrderNo");
                sbSQL.Append(" AND App.SeqNo = 1");
                sbSQL.Append(" where");
                sbSQL.AppendFormat(" A.ConstructionCode = {0}", m_ConstructionCode);
                // Only ledger lines with CompanyType 1 become rows.
                sbSQL.AppendFormat(" AND A.CompanyType = {0}", 1);
                // Grouping by company yields one row per company even when the ledger lists a
                // company on several lines.
                sbSQL.Append(" GROUP BY A.CompanyCode");
                sbSQL.Append(" ORDER BY A.LineCount");

                ArrayList arrResult = new ArrayList();
                sfpdDB.ExecuteReader(sbSQL.ToString(), ref arrResult, true);

                // 初期値設定
                object[] row = (object[])arrResult[0];
                // No matching request, so the date is reset to tomorrow and the time combos keep
                // their current values.
                if (CommonMotions.cnvDate(row[3]) == DateTime.MinValue)
                {
                    dtPatrolDate.Value = DateTime.Today.AddDays(1);
                }
                else
                {
                    dtPatrolDate.Value = CommonMotions.cnvDate(row[3]);
                    // Setting Text as two digits selects the matching combo item; the resulting
                    // TextChanged is ignored because InitDataLoad holds m_EventLock.
                    cmbTimeHour.Text = CommonMotions.cnvDate(row[3]).Hour.ToString("00");
                    cmbTimeMinutes.Text = CommonMotions.cnvDate(row[3]).Minute.ToString("00");
                }

                // グリッドに値を設定
                int RowCnt = 1;
                bool ChkVal = false;
                foreach (object[] parentdata in arrResult)
                {
                    ChkVal = false;
                    // For example, ledger company 12 with a joined detail company 12 is checked; a
                    // company with no detail row gets an unchecked box.
                    if (CommonMotions.cnvInt(parentdata[1]) == CommonMotions.cnvInt(parentdata[5]))
                    {
                        ChkVal = true;
                    }
                    // The values go in GridColumn order: row number from 1, company code, company
                    // name, check flag.
                    dgv.Rows.Add(new object[] { RowCnt++,
                                                CommonMotions.cnvInt(parentdata[1]),
                                                CommonMotions.cnvString(parentdata[2]),
                                                ChkVal});
                }
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
            finally
            {
                // The finally block runs even after an exception, so the width reset and the
                // padding always happen.
                sfpdDB.close();
                sfpdDB = null;

                // グリッドの設定 - 15行空白行を挿入
                DataGridViewColumn col = dgv.Columns[(int)GridColumn.SubCnstrName];
                // Resets the width on each load so repeated loads cannot keep adding the scrollbar
                // width.
                col.Width = s_GridMainColWidth;
                // Fifteen 20 px rows plus the 24 px header come to 324 px, within the grid's 326
                // px height. Up to 15 rows need no scrollbar, so the name column takes its width;
                // from 16 rows it stays at 630.
                if (dgv.RowCount <= 15)
                {
                    col.Width = col.Width + new VScrollBar().Width;
                }
                if (dgv.RowCount < 15)
                {
                    // Pads the grid to 15 rows: 6 company rows get 9 blank rows. Blank rows carry
                    // an empty code and false, so SFPDetailDataEntry skips them.
                    for (int Cnt = 15 - dgv.RowCount; Cnt > 0; Cnt--)
                    {
                        dgv.Rows.Add(new object[] { string.Empty,
                                                    string.Empty,
                                                    string.Empty,
                                                    false });
                    }
                }
            }
        }

        /// <summary>
        /// ヘッダーへ初期表示データ一式設定
        /// </summary>
        private bool SetHeaderData()
        {
            IOConstructionBaseInfoDetail cbidDB = new IOConstructionBaseInfoDetail();

            try
            {
                StringBuilder sbSQL = new StringBuilder();

                // 工事概要名取得
                sbSQL.Append(cbidDB.CreatePrimarykeyString(m_ConstructionCode, 2));

                // The detail key uses the construction code and the fixed 2 given above; a failed
                // read shows an error and stops InitDataLoad.
                ConstructionBaseInfoDetail cbi = new ConstructionBaseInfoDetail();
                if (!cbidDB.SelectAction(sbSQL.ToString(), ref cbi, true))
                {
                    MessageBox.Show("データ読込みエラー",
                              "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                ToolTip tp = new ToolTip();

                // 工事概要名
                lblConstrCode.Text = m_ConstructionCode.ToString();
                // The label has a fixed width, so the full construction text is repeated in a
                // tooltip.
                lblLabel01.Text = cbi.DetailString;
                tp.SetToolTip(lblLabel01, lblLabel01.Text);
                // 申請者名
                lblLabel02.Text = CommonMotions.LoginUserData.PersonName;
                // The tooltip keeps the logged-in user's name even if SetDetailHeaderData later
                // shows a stored person's name in the label.
                tp.SetToolTip(lblLabel02, lblLabel02.Text);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
            finally
            {
                cbidDB.close();
                cbidDB = null;
            }
        }

        /// <summary>
        /// コンボボックス(時間)の設定
        /// </summary>
        private void SetTimeComboBox()
        {
            try
            {
                // 要請時間
                cmbTimeHour.DataSource = null;
                // The data source is detached before Items.Clear, so the list can be rebuilt each
                // time this runs.
                cmbTimeHour.Items.Clear();
                cmbTimeHour.Text = "";
                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                // 24 entries, keys 0 to 23, shown as two digits, so SelectedValue is the hour as
                // an int.
                for (int i = 0; i < 24; i++)
                {
                    KeyValuePair<int, string> kvp
                        = new KeyValuePair<int, string>(i, string.Format("{0}", i.ToString("00")));
                    list.Add(kvp);
                }
                ComboBoxAction.InitDataSetCombBox((ComboBox)cmbTimeHour, list, true);
                // 10 matches the default in ClrDetailHeader.
                cmbTimeHour.SelectedValue = 10;

                // 要請時間 - 分
                cmbTimeMinutes.DataSource = null;
                cmbTimeMinutes.Items.Clear();
                cmbTimeMinutes.Text = "";
                list = new List<KeyValuePair<int, string>>();
                // Steps by 10 and gives six entries, 00 to 50, so requests can only be placed on
                // ten-minute marks.
                for (int i = 0; i < 60; i = i + 10)
                {
                    KeyValuePair<int, string> kvp
                        = new KeyValuePair<int, string>(i, string.Format("{0}", i.ToString("00")));
                    list.Add(kvp);
                }
                ComboBoxAction.InitDataSetCombBox((ComboBox)cmbTimeMinutes, list, true);
                cmbTimeMinutes.SelectedValue = 0;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
        }

        /// <summary>
        /// データエントリー処理
        /// </summary>
        private bool DataEntryProcess()
        {
            // Saves the header and then the detail rows through two accessors, each with its own
            // connection and transaction. It returns false after a validation or write error.
            IOSFPData sfpDB = new IOSFPData();
            IOSFPDataDetail sfpdDB = new IOSFPDataDetail();

            try
            {
                // 入力チェック
                if (!DispFeildCheck())
                {
                    return false;
                }

                // Validation runs before any connection opens, so a rejected input touches no
                // database.
                sfpDB.connect();
                sfpDB.beginTran();
                sfpdDB.connect();
                sfpdDB.beginTran();

                // The header goes first: it deletes and re-inserts the row keyed by the
                // construction and lblDataCount.
                if (!SFPDataEntry(sfpDB))
                {
                    // Both transactions are rolled back, since the detail accessor has written
                    // nothing yet but shares the same outcome.
                    sfpDB.rollback();
                    sfpdDB.rollback();
                    MessageBox.Show("安全パトロールデータ登録エラー。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Details are written only after the header succeeded.
                if (!SFPDetailDataEntry(sfpdDB))
                {
                    sfpDB.rollback();
                    sfpdDB.rollback();
                    MessageBox.Show("安全パトロール明細データ登録エラー。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
            finally
            {
                // The finally block calls commit on both accessors on every exit path, including
                // those that returned after rollback or before connect.
                sfpDB.commit();
                sfpdDB.commit();

                sfpDB.close();
                sfpDB = null;
                sfpdDB.close();
                sfpdDB = null;
            }
        }
        /// <summary>
        /// 要請日時取得
        /// </summary>
        /// <returns></returns>
        private DateTime GetSelectDateTime()
        {
            // Takes the calendar date from the picker, the hour and minute from the combos' int
            // SelectedValue, and zero seconds. A picked day with 10 and 30 gives that day at
            // 10:30:00.
            try
            {
                DateTime Selecttime = new DateTime(dtPatrolDate.Value.Year, dtPatrolDate.Value.Month, dtPatrolDate.Value.Day,
                                                   CommonMotions.cnvInt(cmbTimeHour.SelectedValue),
                                                   CommonMotions.cnvInt(cmbTimeMinutes.SelectedValue), 0);
                return Selecttime;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                // If building the value throws, the current time is used instead, so the queries
                // that depend on it run against now.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 情報を登録
        /// </summary>
        /// <returns>true:正常 false:エラー</returns>
        private bool SFPDataEntry(IOSFPData sfpDB)
        {
            try
            {
                DateTime selectDateTime = GetSelectDateTime();

                // 主キー作成
                StringBuilder sbPrimaryKey = new StringBuilder();
                // The key is the construction plus the DataCount shown, which is the count just
                // loaded or the next count for a new request.
                sbPrimaryKey.Append(sfpDB.CreatePrimarykeyString(m_ConstructionCode,
                                                                 CommonMotions.cnvInt(lblDataCount.Text)));

                // 情報をセット
                SFPData sfpData = new SFPData();
                // Delete-then-insert replaces any existing header. The delete's result is not
                // checked, so a new request with no prior row goes through.
                sfpDB.DeleteAction(sbPrimaryKey.ToString(), false);
                sfpData.ConstructionCode = m_ConstructionCode;
                sfpData.DataCount = CommonMotions.cnvInt(lblDataCount.Text);
                sfpData.RequestDate = selectDateTime;
                // The person comes from the PersonCode property, not from the logged-in user shown
                // in lblLabel02.
                sfpData.PersonCode = m_PersonCode;
                // The comment is at most 300 characters, enforced by MaxLength and by
                // DispFeildCheck.
                sfpData.StringValue = textBox1.Text;

                // Passes false, matching the other writes inside the transaction that
                // DataEntryProcess opened.
                if (!sfpDB.InsertAction(sfpData, false))
                {
                    MessageBox.Show("安全パトロールデータ登録エラーです。",
                                    "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 明細情報を登録
        /// </summary>
        /// <returns>true:正常 false:エラー</returns>
        private bool SFPDetailDataEntry(IOSFPDataDetail sfpdDB)
        {
            try
            {
                DateTime selectDateTime = GetSelectDateTime();

                // 主キー作成
                StringBuilder sbPrimaryKey = new StringBuilder();
                // This key, with 0 as its third part, is used to delete the request's existing
                // detail rows before the checked rows are inserted again.
                sbPrimaryKey.Append(sfpdDB.CreatePrimarykeyString(m_ConstructionCode,
                                                                  CommonMotions.cnvInt(lblDataCount.Text),
                                                                  0));

                // 情報をセット
                sfpdDB.DeleteAction(sbPrimaryKey.ToString(), false);

                DataGridViewEX dgv = dgvMaster;
                // SeqNo counts only the checked rows: checked rows 2 and 5 of the grid are saved
                // as SeqNo 1 and 2.
                int SeqNo = 1;
                // One instance is reused; each iteration overwrites all four fields before it is
                // inserted.
                SFPDataDetail sfpdData = new SFPDataDetail();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // Filler rows have an empty code, so the first test fails and the bool cast on
                    // their check cell is never reached.
                    if ((CommonMotions.cnvInt(row.Cells[(int)GridColumn.SubCnstrCode].Value) != 0) &&
                        (bool)row.Cells[(int)GridColumn.ChkVal].Value)
                    {
                        sfpdData.ConstructionCode = m_ConstructionCode;
                        sfpdData.DataCount = CommonMotions.cnvInt(lblDataCount.Text);
                        sfpdData.SeqNo = SeqNo++;
                        sfpdData.CompanyCode = CommonMotions.cnvInt(row.Cells[(int)GridColumn.SubCnstrCode].Value);
                        // The first failed insert stops the loop; the caller then rolls back both
                        // transactions.
                        if (!sfpdDB.InsertAction(sfpdData, false))
                        {
                            MessageBox.Show("安全パトロール明細データ登録エラーです。",
                                            "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 入力チェック処理
        /// </summary>
        /// <returns>true:正常 false:問題あり</returns>
        private bool DispFeildCheck()
        {
            try
            {
                // Every field is reset to normal color first, so highlights from an earlier failed
                // check are cleared.
                CommonMotions.chgBackColor(textBox1, true);
                CommonMotions.chgBackColor(dtPatrolDate, true);
                CommonMotions.chgBackColor(cmbTimeHour, true);
                CommonMotions.chgBackColor(cmbTimeMinutes, true);

                // 空チェック
                if (dtPatrolDate.Value.Date <= DateTime.Today.Date)
                {
                    // Only dates after today pass; with today's date the picker is highlighted and
                    // registration stops.
                    CommonMotions.chgBackColor(dtPatrolDate, false);
                    MessageBox.Show("本日以前は申請できません。",
                                    "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Text is empty when no item is selected in the drop-down list.
                if (cmbTimeHour.Text.Length == 0 ||
                    cmbTimeMinutes.Text.Length == 0)
                {
                    CommonMotions.chgBackColor(cmbTimeHour, false);
                    CommonMotions.chgBackColor(cmbTimeMinutes, false);
                    MessageBox.Show("時間が設定されていません。",
                                    "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // コメント文字数チェック
                if (textBox1.Text.Length > 300)
                {
                    // MaxLength limits typing only; a comment loaded from the database into Text
                    // is not cut, so this check still applies.
                    CommonMotions.chgBackColor(textBox1, false);
                    MessageBox.Show("コメント入力が長すぎます。",
                                    "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <returns>true:正常 false:エラー</returns>
        private bool DataRemoveProcess()
        {
            // Deletes the shown request's header, its detail rows and its approval rows, each
            // through its own transaction, after two confirmations.
            IOSFPData sfpDB = new IOSFPData();
            IOSFPDataDetail sfpdDB = new IOSFPDataDetail();
            IOProcessApproval paDB = new IOProcessApproval();

            try
            {
                // ''「表示中（登録済み）のデータを削除します。」
                if (MessageBox.Show("表示中のデータを削除します。", "削除確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    // Declining either dialog returns false before any connection opens.
                    return false;
                }

                // ''「「はい(Y)」を選択すると表示中の安全パトロールデータは削除されます！！<CR>
                // ''  本当によろしいでしょうか？」を表示
                if (MessageBox.Show("「はい(Y)」を選択すると表示中の安全パトロールデータは削除されます！！\n" +
                                    "本当によろしいでしょうか？", "削除確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return false;
                }

                // Three separate connections and transactions, one each for header, detail and
                // approval data.
                sfpDB.connect();
                sfpDB.beginTran();
                sfpdDB.connect();
                sfpdDB.beginTran();
                paDB.connect();
                paDB.beginTran();

                StringBuilder sbPrimaryKey = new StringBuilder();
                // This key (construction plus lblDataCount) serves both the header delete and the
                // detail lookup and delete.
                sbPrimaryKey.Append(sfpDB.CreatePrimarykeyString(m_ConstructionCode,
                                                                 CommonMotions.cnvInt(lblDataCount.Text)));

                // SFPDataの削除を行う
                if (!sfpDB.DeleteAction(sbPrimaryKey.ToString(), false))
                {
                    // Only the header transaction is rolled back here; the finally block still
                    // runs and commits all three.
                    sfpDB.rollback();
                    MessageBox.Show("安全パトロールデータ削除エラー。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                List<SFPDataDetail> listResult = new List<SFPDataDetail>();
                // The detail delete runs only when rows exist, so a request saved with no checked
                // companies can still be deleted.
                if (sfpdDB.SelectAction(sbPrimaryKey.ToString(), ref listResult, false))
                {
                    if (listResult.Count > 0)
                    {
                        if (!sfpdDB.DeleteAction(sbPrimaryKey.ToString(), false))
                        {
                            sfpDB.rollback();
                            sfpdDB.rollback();
                            MessageBox.Show("安全パトロール明細データ削除エラー。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }

                // ProcessApprovalの承認者削除
                // 管理クラスのModeChangeイベントで、承認№を管理するのに使用する値でセットしている為
                //  注意 : 承認レベルに対する処理Noで承認管理をしている
                int ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals(s_MyApproval)).Key;
                // The same builder is reused, so it must be cleared before it holds the approval
                // key.
                sbPrimaryKey.Clear();
                // ApprovalCode is the first AppovalList key whose value equals s_MyApproval; since
                // that value was read at key 13, the result is 13 unless an earlier key holds an
                // equal value. OrderNo comes from the shown request.
                sbPrimaryKey.Append(paDB.CreatePrimarykeyString(m_ConstructionCode,
                                                                ApprovalCode,
                                                                CommonMotions.cnvInt(lblOrderNo.Text),
                                                                -1,
                                                                ""));
                List<ProcessApproval> listPSResult = new List<ProcessApproval>();
                // Approval rows are deleted only when the lookup finds some, so an unpetitioned
                // request deletes without error.
                if (paDB.SelectAction(sbPrimaryKey.ToString(), ref listPSResult, false))
                {
                    if (listPSResult.Count > 0)
                    {
                        if (!paDB.DeleteAction(sbPrimaryKey.ToString(), false))
                        {
                            sfpDB.rollback();
                            sfpdDB.rollback();
                            paDB.rollback();
                            MessageBox.Show("承認データ削除エラー。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }

                // Success returns true; the finally block then commits and closes all three
                // accessors.
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
            finally
            {
                // commit is called for all three accessors on every exit path, including the ones
                // that rolled back.
                sfpDB.commit();
                sfpdDB.commit();
                paDB.commit();

                sfpDB.close();
                sfpDB = null;
                sfpdDB.close();
                sfpdDB = null;
                paDB.close();
                paDB = null;
            }
        }

        /// <summary>
        /// 承認関連コントロール表示
        /// </summary>
        private void DispApprovalControl()
        {
            // Runs at the start of every InitDataLoad, so it is repeated on each navigation, not
            // just on Load.
            try
            {
                // 承認済みの場合、編集不可とする
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode,
                                                           13,
                                                           CommonDefine.s_Default_OrderNo))
                {
                    // Only Load turns this flag into disabled controls through SeeModeLock; on
                    // later reloads the flag changes but the controls do not.
                    m_EditLock = true;
                }

                // 承認情報関連パネルのindex一覧
                m_ApplPnlList.Add(pnlApproval);
                // Both panels are appended on every call, so after Load and two navigation clicks
                // the list holds six entries.
                m_ApplPnlList.Add(pnlApprovalButton);
                // The two panels sit at the same location (500, 0) and the button panel starts
                // hidden; this call receives approval code 13, the construction, 1 and the panel
                // list.
                ClsCommonApproval.CtrlConstrAppPanel(13,
                                                        m_ConstructionCode,
                                                        1, m_ApplPnlList);
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
        }

        /// <summary>
        /// 閲覧モードなら入力コントロールをロックする
        /// </summary>
        private void SeeModeLock()
        {
            try
            {
                // Only the date, time, comment and navigation are locked; the Entry, Delete and
                // approval buttons keep their state.
                dtPatrolDate.Enabled = false;
                cmbTimeHour.Enabled = false;
                cmbTimeMinutes.Enabled = false;
                textBox1.Enabled = false;
                btnProv.Visible = false;
                btnNext.Visible = false;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
        }

        /// <summary>
        /// 申請処理
        /// </summary>
        private void PetitionButtonProc()
        {
            // Saves the request first when needed, then queues workflow step 205 with its
            // parameters and clears m_CloseingProcessOn. btnPetition_Click reads that flag to
            // decide whether to close.
            IOSFPData sfpDB = new IOSFPData();
            IOProcessApproval paDB = new IOProcessApproval();

            try
            {
                // ''データ変更をチェック
                // ''SFPDataが新規登録ならm_DataChangeFlgをTrue
                string primary = sfpDB.CreatePrimarykeyString(
                    m_ConstructionCode, CommonMotions.cnvInt(lblDataCount.Text));

                SFPData sfp = new SFPData();
                // A request not yet in the database counts as changed, so a new request is
                // registered before it is petitioned.
                if (!sfpDB.SelectAction(primary, ref sfp, true))
                {
                    m_DataChangeFlg = true;
                }

                // ''変更があれば登録
                if (m_DataChangeFlg)
                {
                    // On failure the flag stays true, so btnPetition_Click keeps the form open.
                    if (!DataEntryProcess())
                    {
                        return;
                    }
                    m_DataChangeFlg = false;
                }

                //工程管理へ渡すパラメータを作成
                int ProcessID = ClsExcute.NextProcess(205);
                // Parameters are added by position in this order: construction code, approval
                // code, order number, DataCount.
                ClsExcute.ProcControlPara[ProcessID].IntExecParameter.Add(m_ConstructionBaseInfo.ConstructionCode);
                int nAppCode = ClsExcute.AppovalList.First(x => x.Value.Equals(s_MyApproval)).Key;
                ClsExcute.ProcControlPara[ProcessID].IntExecParameter.Add(nAppCode);
                int OrderNo = CommonMotions.cnvInt(lblOrderNo.Text);
                // A new request shows OrderNo 0, so the next number is the stored maximum for this
                // construction and approval code plus one, for example 4 gives 5.
                if (OrderNo < 1)
                {
                    // 承認コード指定でのNextMAXOrderNoを取得
                    OrderNo = paDB.SelectMaxOrderNoCount(
                        paDB.CreatePrimarykeyString(m_ConstructionCode, nAppCode, -1, -1, ""), true) + 1;
                }
                ClsExcute.ProcControlPara[ProcessID].IntExecParameter.Add(OrderNo);
                ClsExcute.ProcControlPara[ProcessID].IntExecParameter.Add(CommonMotions.cnvInt(lblDataCount.Text));
                // Cleared only after all four parameters were queued, which tells
                // btnPetition_Click to close without BackProcess.
                m_CloseingProcessOn = false;

                return;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return;
            }
            finally
            {
                sfpDB.close();
                sfpDB = null;
                paDB.close();
                paDB = null;
            }
        }

        /// <summary>
        /// 承認処理
        /// </summary>
        private void ApprovalButtonProc()
        {
            try
            {
                // ''データ変更をチェック
                if (m_DataChangeFlg)
                {
                    // Saves only when m_DataChangeFlg is set; unlike the petition, a request
                    // missing from the database is not forced to save.
                    if (!DataEntryProcess())
                    {
                        return;
                    }
                }

                //工程管理へ渡すパラメータを作成
                int ProcessID = ClsExcute.NextProcess(205);
                // Queues three parameters (construction, approval code, shown OrderNo) and no
                // DataCount.
                ClsExcute.ProcControlPara[ProcessID].IntExecParameter.Add(m_ConstructionBaseInfo.ConstructionCode);
                int nAppCode = ClsExcute.AppovalList.First(x => x.Value.Equals(s_MyApproval)).Key;
                ClsExcute.ProcControlPara[ProcessID].IntExecParameter.Add(nAppCode);
                ClsExcute.ProcControlPara[ProcessID].IntExecParameter.Add(CommonMotions.cnvInt(lblOrderNo.Text));
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
            }
        }

        /// <summary>
        /// 承認ボタン押下
        /// </summary>
        private void OnApprovalButtonProc()
        {
            // The approval form is never shown; it is created only to call ApprovalDataUpDate and
            // is disposed in finally.
            FrmApprovalScreen f = new FrmApprovalScreen();

            try
            {
                // 承認可能順番チェック
                if (!CheckApprovalOrder())
                {
                    // CheckApprovalOrder shows its own message; the caller still clears the
                    // process and closes the form.
                    return;
                }

                if (MessageBox.Show("案件を承認します、よろしいでしょうか？",
                                    "承認確認",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                f.ConstructionCode = m_ConstructionCode;
                // The approval code is resolved from s_MyApproval in the same way as in
                // DataRemoveProcess and the petition.
                f.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals(s_MyApproval)).Key;
                f.OrderNo = CommonMotions.cnvInt(lblOrderNo.Text);
                // Approve, hold and reject differ only in the first argument passed here: 2, 1 and
                // 3.
                if (!f.ApprovalDataUpDate(2, false, true))
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("承認", "");

                return;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return;
            }
            finally
            {
                // Disposal runs on every path, including cancel and the order check failing.
                f.Dispose();
                f = null;
            }
        }

        /// <summary>
        /// 保留ボタン押下
        /// </summary>
        private void OnHoldButtonProc()
        {
            FrmApprovalScreen f = new FrmApprovalScreen();

            try
            {
                // 承認可能順番チェック
                if (!CheckApprovalOrder())
                {
                    return;
                }

                if (MessageBox.Show("案件を保留とします、よろしいでしょうか？",
                                    "保留確認",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                f.ConstructionCode = m_ConstructionCode;
                f.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals(s_MyApproval)).Key;
                f.OrderNo = CommonMotions.cnvInt(lblOrderNo.Text);
                // Hold passes 1 as the status argument; everything else matches the approve path.
                if (!f.ApprovalDataUpDate(1, false, true))
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("保留", "");

                return;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return;
            }
            finally
            {
                f.Dispose();
                f = null;
            }
        }

        /// <summary>
        /// 不承認ボタン押下
        /// </summary>
        private void NotApprovalButtonProc()
        {
            FrmApprovalScreen f = new FrmApprovalScreen();

            try
            {
                // 承認パスの最上位の承認者かチェック
                if (!ClsCommonApproval.ConstrAppLastOrder(
                    m_ConstructionCode,
                    13,
                    CommonMotions.cnvInt(lblOrderNo.Text), CommonMotions.LoginUserData.PersonCode))
                {
                    // The last-order check comes before the sequence check, so only the final
                    // approver reaches the confirmation.
                    MessageBox.Show("最終承認資格者以外は不承認にできません。", "不承認不可", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 承認可能順番チェック
                if (!CheckApprovalOrder())
                {
                    return;
                }

                if (MessageBox.Show("案件を不承認します、よろしいでしょうか？",
                                    "不承認確認",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                f.ConstructionCode = m_ConstructionCode;
                f.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals(s_MyApproval)).Key;
                f.OrderNo = CommonMotions.cnvInt(lblOrderNo.Text);
                // Reject passes 3 as the status argument.
                if (!f.ApprovalDataUpDate(3, false, true))
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("不承認", "");

                return;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return;
            }
            finally
            {
                f.Dispose();
                f = null;
            }
        }

        /// <summary>
        /// 承認要の上位承認が確定しているかチェック
        /// </summary>
        /// <returns>true:承認可能 false:承認不可</returns>
        private bool CheckApprovalOrder()
        {
            try
            {
                // Passes the construction, 13 and a fixed 1, not the OrderNo shown on screen.
                if (!ClsCommonApproval.CheckProcessApprovalSequence(m_ConstructionCode,
                                                                    13, 1))
                {
                    // The error is shown here, so callers only return when this is false.
                    MessageBox.Show("１つ前の承認が確定していません。", "承認順番エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message));
                return false;
            }
        }
        #endregion
    }
}
