/*
 * Lets the user confirm printing or Excel export of one construction's report, and optionally
 * limit it to a date range. The caller sets ConstructionCode, ProcessName and DispRenge before
 * showing the dialog. On load it reads the construction name and construction period from the
 * database, and the period becomes the default range. The print and save buttons record the choice
 * and range through EndDialog, and the caller reads EndButton, PrintRange, StartDate and CompDate
 * after the dialog closes.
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

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 印刷確認画面
    /// 工事の帳票を印刷するか、Excelに保存するかと、出力する期間を選ぶ。
    /// </summary>
    public partial class FrmPrintConfirmation : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 工事番号
        /// </summary>
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 呼出元の処理番号
        /// </summary>
        private int m_ExecuteProcNo = 0;
        /// <summary>
        /// 帳票名
        /// </summary>
        private string m_ProcessName = string.Empty;
        /// <summary>
        /// 印刷範囲指定の表示有無
        /// </summary>
        private bool m_DispRenge = true;
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;
        /// <summary>
        /// 印刷範囲（0：全て　1：期間指定）
        /// </summary>
        private int m_PrintRange = 0;
        /// <summary>
        /// 印刷開始日
        /// </summary>
        private DateTime m_StartDate = DateTime.MinValue;
        /// <summary>
        /// 印刷終了日
        /// </summary>
        private DateTime m_CompDate = DateTime.MinValue;
        #endregion

        #region プロパティ
        /// <summary>
        /// 工事番号
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>
        /// 呼出元の処理番号
        /// </summary>
        public int ExecuteProcNo
        {
            get { return m_ExecuteProcNo; }
            set { m_ExecuteProcNo = value; }
        }
        /// <summary>
        /// 帳票名
        /// </summary>
        public string ProcessName
        {
            get { return m_ProcessName; }
            set { m_ProcessName = value; }
        }
        /// <summary>
        /// 印刷範囲指定の表示有無
        /// </summary>
        public bool DispRenge
        {
            get { return m_DispRenge; }
            set { m_DispRenge = value; }
        }
        /// <summary>
        /// 終了ボタン区分：Yes＝印刷、No＝Excel保存、Cancel＝中止
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }
        /// <summary>
        /// 印刷範囲（0：全て　1：期間指定）
        /// </summary>
        public int PrintRange
        {
            get { return m_PrintRange; }
        }
        /// <summary>
        /// 印刷開始日
        /// </summary>
        public DateTime StartDate
        {
            get { return m_StartDate; }
        }
        /// <summary>
        /// 印刷終了日
        /// </summary>
        public DateTime CompDate
        {
            get { return m_CompDate; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmPrintConfirmation()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmPrintConfirmation_Load(object sender, EventArgs e)
        {
            IOConstructionBaseInfo baseDB = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail detailDB = new IOConstructionBaseInfoDetail();
            try
            {
                // Reset on every load, so a reused instance that is closed with the window's close
                // box reports Cancel rather than its previous result.
                m_EndButton = DialogResult.Cancel;
                // An empty name keeps the designer title. A null name throws here, and the catch
                // block skips the rest of the setup.
                if (m_ProcessName.Length > 0)
                {
                    lblTitle.Text = m_ProcessName;
                }

                // 工事名称と工期（期間指定の初期値）
                ConstructionBaseInfoDetail detail = new ConstructionBaseInfoDetail();
                // Selects the detail row for the construction-name data number. The label then
                // shows the code, a full-width space and the name.
                string strWhere = detailDB.CreatePrimarykeyString(m_ConstructionCode, (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                detailDB.SelectAction(strWhere, ref detail, true);
                lblConstruction.Text = string.Format("{0}　{1}", m_ConstructionCode, detail.DetailString);

                ConstructionBaseInfo baseInfo = new ConstructionBaseInfo();
                baseDB.SelectAction(baseDB.CreatePrimarykeyString(m_ConstructionCode), ref baseInfo, true);
                // ValidDate turns dates below the picker's minimum, such as an unset
                // DateTime.MinValue, into today. DateTimePicker rejects a Value outside its
                // allowed range.
                dtpStart.Value = ValidDate(baseInfo.ConstructionPeriodStart);
                dtpComp.Value = ValidDate(baseInfo.ConstructionPeriodEnd);

                // When the group is hidden, EndDialog always reports PrintRange 0, whatever the
                // radio state.
                grpRange.Visible = m_DispRenge;
                // Checking this clears rdoRange in the same group, so the pickers stay disabled
                // until the period option is chosen.
                rdoAll.Checked = true;
            }
            catch (Exception ex)
            {
                // Errors are only logged. The dialog still opens with whatever was filled in
                // before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Runs whether or not the lookups succeeded, so both accessors are always closed.
                baseDB.close();
                baseDB = null;
                detailDB.close();
                detailDB = null;
            }
        }

        private void rdoRange_CheckedChanged(object sender, EventArgs e)
        {
            dtpStart.Enabled = rdoRange.Checked;
            dtpComp.Enabled = rdoRange.Checked;
        }

        /// <summary>
        /// Yes stands for print and No for Excel save, which is how callers tell the two apart.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            EndDialog(DialogResult.Yes);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            EndDialog(DialogResult.No);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Bypasses EndDialog, so PrintRange and the dates keep their previous values.
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 指定内容を確定して閉じる
        /// </summary>
        private void EndDialog(DialogResult result)
        {
            // Period mode counts only when the range group is shown and its option is checked.
            m_PrintRange = (m_DispRenge && rdoRange.Checked) ? 1 : 0;
            // Both dates are captured even in all mode, with the time part cut off by .Date.
            m_StartDate = dtpStart.Value.Date;
            m_CompDate = dtpComp.Value.Date;
            // A start after the end is rejected. Equal dates pass as a one-day range.
            if (m_PrintRange == 1 && m_CompDate < m_StartDate)
            {
                MessageBox.Show("印刷期間の指定が正しくありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning leaves the dialog open and EndButton unchanged, so the user can
                // correct the dates and press again.
                return;
            }
            m_EndButton = result;
            Close();
        }

        /// <summary>
        /// 未設定日付は本日にする
        /// </summary>
        private static DateTime ValidDate(DateTime value)
        {
            return (value < DateTimePicker.MinimumDateTime) ? DateTime.Today : value;
        }
        #endregion
    }
}
