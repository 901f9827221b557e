/*
 * Copies an existing construction's records either to a newly numbered construction or to the next
 * branch of the same construction, optionally including its estimate data. The source code arrives
 * in ConstructionCode or is picked through FrmConstructionDiag. btnOK_Click calls the static
 * CopyConstruction, which allocates the target code and then runs the record copies. When the form
 * is not a SubForm, a successful copy queues the base-info process with the new code; otherwise
 * FormClosing steps back through ClsExcute.BackProcess, and m_CloseingProcessOn keeps that back
 * step from running twice.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事情報複写（新規工事／継続工事）
    /// 既存の工事の基本情報・明細（と見積データ）を、新規工事コードまたは同じ工事の枝番へ複写する。
    /// 処理として実行された場合は、複写した工事の工事情報入力へ引き継ぐ。
    /// </summary>
    public partial class FrmNewOrContinueCopy : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 閉じるときに前の処理へ戻る（処理の引継ぎをしない）
        /// </summary>
        private bool m_CloseingProcessOn = true;
        #endregion

        #region プロパティ
        /// <summary>工事コード（複写元、複写後は複写先）</summary>
        public int ConstructionCode { get; set; }
        /// <summary>編集禁止</summary>
        public bool EditLock { get; set; }
        /// <summary>子画面として開かれた（処理の戻りを行わない）</summary>
        public bool SubForm { get; set; }
        /// <summary>親画面も終了させる</summary>
        public bool ParentEnd { get; set; }
        /// <summary>新規工事（false:継続工事）</summary>
        public bool NewConstruction { get; set; } = true;
        /// <summary>終了ボタン（OK..複写した、Cancel..中止）</summary>
        public DialogResult EndButton { get; set; } = DialogResult.Cancel;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmNewOrContinueCopy()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmNewOrContinueCopy_Load(object sender, EventArgs e)
        {
            // Both radios are set from NewConstruction, which defaults to true, so a caller can
            // preselect the continuation copy.
            rdoNew.Checked = NewConstruction;
            rdoContinue.Checked = !NewConstruction;
            DispSourceConstruction();
            // EditLock only disables the copy button; choosing another source is still allowed.
            btnOK.Enabled = !EditLock;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            FrmConstructionDiag frm = new FrmConstructionDiag();
            try
            {
                frm.ProcessNo = (int)ClsExcute.ProcessExecuteNo.ConstructionCopy;
                frm.PersonCode = CommonMotions.LoginUserData.PersonCode;
                frm.SelectType = (int)FrmConstructionDiag.SelectConstructionType.RengeOnGoing;
                frm.ShowDialog();
                // Only an OK result from the picker replaces ConstructionCode; any other close
                // keeps the current source.
                if (frm.EndButton != DialogResult.OK) return;
                ConstructionCode = frm.ConstructionCode;
                DispSourceConstruction();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Disposed in finally because a form shown with ShowDialog is not disposed when it
                // closes.
                frm.Dispose();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A code of 0 or less means no source has been chosen yet.
            if (ConstructionCode < 1)
            {
                MessageBox.Show("複写元の工事を選択してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The radio state is written back so the caller can read which kind of copy was made.
            NewConstruction = rdoNew.Checked;
            // Any result below 1 is a failure, whether it came from code allocation or from a
            // record copy.
            int NewCode = CopyConstruction(ConstructionCode, NewConstruction, chkEstimate.Checked);
            if (NewCode < 1)
            {
                MessageBox.Show("工事情報の複写に失敗しました。", "複写エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // From here on ConstructionCode holds the copy, not the source, so a caller reading it
            // after OK gets the new construction.
            ConstructionCode = NewCode;
            EndButton = DialogResult.OK;

            // 処理として実行された場合は複写した工事の工事情報入力へ
            if (!SubForm)
            {
                // BackProcess is called here, then the base-info process is queued with the new
                // code and two flags, the first marking a copy registration. The flag is then
                // cleared so FormClosing, which runs on the Close below, does not call BackProcess
                // a second time.
                ClsExcute.BackProcess();
                int Point = ClsExcute.NextProcess(ClsExcute.ProcessExecuteNo.ConstructionBaseInfo);
                ClsExcute.ProcControlPara[Point].IntExecParameter.Add(NewCode);
                ClsExcute.ProcControlPara[Point].BoolExecParameter.Add(true);     // コピー登録
                ClsExcute.ProcControlPara[Point].BoolExecParameter.Add(false);
                m_CloseingProcessOn = false;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            EndButton = DialogResult.Cancel;
            Close();
        }

        private void FrmNewOrContinueCopy_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Covers cancel, the close box and closing after a failed copy; a SubForm caller is
            // left to manage its own process flow.
            if (!SubForm && m_CloseingProcessOn)
            {
                ClsExcute.BackProcess();
            }
        }
        #endregion

        #region 処理
        /// <summary>
        /// 複写元工事の表示
        /// </summary>
        private void DispSourceConstruction()
        {
            // A code of 0 or less shows both labels blank instead of looking up a name.
            lblSourceCode.Text = (ConstructionCode > 0) ? ConstructionCode.ToString() : string.Empty;
            lblSourceName.Text = (ConstructionCode > 0)
                ? FrmEstimatePrint.GetDetailString(ConstructionCode, ConstructionBaseInfoDetail.DataNoDef.ConstructionName)
                : string.Empty;
        }

        /// <summary>
        /// 工事を複写する
        /// </summary>
        /// <param name="FromCode">複写元工事コード</param>
        /// <param name="bNew">true..新規工事コード、false..枝番</param>
        /// <param name="bEstimate">見積データも複写する</param>
        /// <returns>複写先工事コード（失敗は0以下）</returns>
        public static int CopyConstruction(int FromCode, bool bNew, bool bEstimate)
        {
            IOConstructionBaseInfo baseDB = new IOConstructionBaseInfo();
            DBCommonMotions copyDB = new DBCommonMotions();
            try
            {
                // A new code is numbered within the current period year; a continuation takes the
                // next branch of the source code.
                int ToCode = bNew ? baseDB.CreateNewCounstructionCode(CommonMotions.GetPeriodYear())
                                  : baseDB.CreateNextBranchCounstructionCode(FromCode);
                // A 0 or negative value from allocation is passed back unchanged so the caller
                // sees the failure.
                if (ToCode < 1) return ToCode;
                // The estimate copy runs only when requested and only after the base copy
                // succeeds; either failure returns -1.
                if (!copyDB.RecordCopyTypeA(FromCode, ToCode)) return -1;
                if (bEstimate && !copyDB.RecordCopyTypeB(FromCode, ToCode)) return -1;
                return ToCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
            finally
            {
                // Both objects are closed on every path, including early returns and exceptions.
                baseDB.close();
                copyDB.close();
            }
        }
        #endregion
    }
}
