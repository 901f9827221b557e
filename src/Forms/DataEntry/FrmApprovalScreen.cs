// システム
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Drawing;
// Windowsフォーム
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.SubForms;
using System.Diagnostics.CodeAnalysis;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// フォームクラス
    /// </summary>   
    public partial class FrmApprovalScreen : Form
    {
        //出力テスト用
        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // 表示用ヘッダ
        private enum DispHeader
        {
            /// <summary>
            /// DispHeader values are used as indexes into m_dispLabelControl, and SetDisplayObject
            /// fills that array in exactly this order. Index 10 (PetitionHopeDates) is therefore
            /// the txtHoppesDate text box, and every other index is a display label. A new member
            /// with no matching assignment leaves a null slot, which ClearDisplay skips.
            /// </summary>
            ConstructionCode,
            ConstructionName,
            SalesName,
            ConstractorName,
            ApprovalName,
            ApprovalStatus,
            ApprovalDepartmentName,
            /// <summary>
            /// ApprovalDisplayString is the approver's title, shown in lblLabel08.
            /// SetCurrentApproval fills it with at most seven characters of the login user's
            /// DisplayString.
            /// </summary>
            ApprovalDisplayString,
            PetitionName,
            PetitionStatus,
            PetitionHopeDates,
            PetitionDepartmentName,
            /// <summary>
            /// ApprovalProcess is lblLabel12. SetHeader fills it with the name that
            /// ClsExcute.AppovalList holds for m_ApprovalCode.
            /// </summary>
            ApprovalProcess,
            ApprovalDate,
            EstimateType,
            /// <summary>
            /// ConstrPeriod is the period number shown before label19. SetHeader fills it from
            /// either ConstructionPeriod or ConstructionYear, depending on
            /// CommonMotions.BasePeriodYear.
            /// </summary>
            ConstrPeriod,
            OrdersName
        }

        // グリッドビュー列定義
        private enum DspGridCol
        {
            /// <summary>
            /// DspGridCol values are read as column indexes into dgvEntryData, so they follow the
            /// order in which the designer adds the columns (Column01, 02, 03, 06, 07, 04, 05,
            /// Column1), not the digits in the column names. For example, ApprovalStatus is index
            /// 3, which is Column06, and DepartmentName is index 5, which is Column04.
            /// </summary>
            ApprovalPersonCode,
            LineCount,
            ApprovalName,
            ApprovalStatus,
            ApprovalExecuteDate,
            DepartmentName,
            DisplayString,
            /// <summary>
            /// LastApproval is the hidden last column. SetApprovalData stores the third element of
            /// each m_ApprovalList entry here, and ChkApprovalOrder treats the value 1 as marking
            /// the final approver.
            /// </summary>
            LastApproval
        }

        /// <summary>
        /// These are three fixed positions on panel4 shared by the petition, re-petition and cancel
        /// buttons. DispButtonInput picks entries through RePetitionSelect values, so which slot a
        /// button takes depends on the approval status and the approval code.
        /// </summary>
        private Point[] s_ButtonPosition = { 
            new Point(6, 58), 
            new Point(258, 58), 
            new Point(510, 58) };

        // 承認者リストレイアウト
        private enum ReadAppList
        {
            /// <summary>
            /// This is the element layout of each object[] in m_ApprovalList. CurrentTerm stores
            /// approver code, DisplayOrder and ApprovalAuthority. BeforeThePreviousTerm stores
            /// approver code, SeqNo and the department code at the time of the action. So the third
            /// slot carries a different value depending on which method filled the list.
            /// </summary>
            ApprovalPersonCode,
            DisplayOrder,
            LastApproval
        }
        /// <summary>
        /// This is the width passed to CommonMotions.StringBuiltInReturn each time comment text
        /// becomes a tree node. CreateInsertSQL and EditTreeViewComment remove "\r\n" from node
        /// text before storing or editing it.
        /// </summary>
        private int s_CommentToolTipLength = 30;

        /// <summary>
        /// m_ConstructionCode, m_ApprovalCode and m_OrderNo are set through the properties before
        /// the form is shown, and together they form the key of almost every query here.
        /// PetitionRequestEstimate and ApprovalDataUpDate switch m_ApprovalCode to the paired
        /// estimate or budget code for a while, and put it back afterwards.
        /// </summary>
        private int m_ConstructionCode;
        /// <summary>
        /// Methods compare this code both with ApprovalOrder constants and with keys looked up by
        /// display name in ClsExcute.AppovalList, so both sources must agree for the
        /// estimate/budget pairing to trigger.
        /// </summary>
        private int m_ApprovalCode;
        /// <summary>
        /// This starts at 1, so a caller that never sets OrderNo works on order number 1.
        /// </summary>
        private int m_OrderNo = 1;
        /// <summary>
        /// These are purchase order sequence numbers supplied by the caller.
        /// CreatePurchaseOrderLink turns each one into an approval detail row, and SetPurchaseData
        /// turns each one into a parameter array for the next process. An empty list makes both of
        /// them write nothing.
        /// </summary>
        private List<int> m_PurchaseOrderSeqNo = new List<int>();
        /// <summary>
        /// These counters are used only while EntryComment turns the tree into rows. m_InsertNo is
        /// the next CommentNo to hand out, and m_InsertParentNo is the CommentNo of the node whose
        /// children are being written.
        /// </summary>
        private int m_InsertNo;
        private int m_InsertParentNo;

        // 画面表示要素
        private System.Windows.Forms.Control[] m_dispLabelControl;

        // 各工事情報
        private ConstructionBaseInfo m_ConstrBaseRec = new ConstructionBaseInfo();
        /// <summary>
        /// This holds the construction-name detail row. Its DetailString serves as the construction
        /// name in the message arrays built by DataUpdate and ApprovalDataUpDate, and as Argument0
        /// of queued subcontractor mails.
        /// </summary>
        private ConstructionBaseInfoDetail m_ConstrBaseDetailRec = new ConstructionBaseInfoDetail();
        /// <summary>
        /// This is the petition row (sequence 1) read by SetFirstApprovalData. In
        /// ApprovalDataUpDate its ApprovalStatus decides whether a final decision updates the
        /// primary status and whether ApprovalNextProcess runs. A status code of 0 only sets the
        /// field to 0, without a read.
        /// </summary>
        private ProcessApproval m_PettionData = new ProcessApproval();

        /// <summary>
        /// This is the approver route shown in the grid, one object[] per approver in ReadAppList
        /// layout. CurrentTerm fills it from the approval master; when that route is empty,
        /// BeforeThePreviousTerm fills it from earlier approvals of this construction.
        /// </summary>
        private List<object[]> m_ApprovalList = new List<object[]>();
        /// <summary>
        /// Names are appended in the same loops that fill m_ApprovalList, one per route entry.
        /// </summary>
        private List<string> m_ApprovalerNameList = new List<string>();

        /// <summary>
        /// valueChange sets this when the desired-date text changes. It is cleared after loading
        /// and after every completed action. FormClosing asks for confirmation only when this flag
        /// and m_bEndFlg are both set.
        /// </summary>
        private bool m_bChengeAns = false;

        // 対象データ表示フラグ
        private bool m_bTargetFlg = false;

        // 終了フラグ
        private bool m_bEndFlg = false;

        // 枝番
        private int m_DataCount = 0;

        // ヘルプ
        private FrmHelp helpfrm;

        // 申請者
        private int m_PetitionPerson = 0;

        #region コンストラクタ(起動時)
        /// <summary>
        /// コンストラクタ(新規)
        /// </summary>
        public FrmApprovalScreen()
        {
            // 自動生成メソッド
            InitializeComponent();
        }
        #endregion

        // デストラクタ
        ~FrmApprovalScreen()
        {
            // The finalizer runs on the finalizer thread. The catch logs instead of letting an
            // exception escape, because in .NET an unhandled exception on that thread ends the
            // process.
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面が開かれた時
        /// </summary>        
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FrmApprovalScreen_Load(object sender, EventArgs e)
        {
            // 担当部門の申請条件
            int nDepCode = 0;
            // The department is resolved from construction, approval code and order number.
            // Together with the approval code it selects the route rows counted next, and
            // SetBaseInfoData and SetConfirmationForm resolve it the same way again.
            nDepCode = ClsCommonApproval.GetFromConstrAndAppTheDep(
                m_ConstructionCode,
                m_ApprovalCode,
                m_OrderNo);
            int nRecCount = 0;
            // This counts the approval master rows for this approval code and department. A count
            // of 0 means no current route is defined.
            nRecCount = ClsCommonApproval.GetApprovalMasterCount(
                m_ApprovalCode,
                nDepCode);
            bool bVarFlag = false;
            // BeforeThePreviousTerm returns true whenever its history query runs, even when it
            // finds no rows, and it also refills m_ApprovalList as a side effect. So loading stops
            // here only when the master has no route and the history query fails.
            bVarFlag = BeforeThePreviousTerm();
            if (nRecCount == 0 && !bVarFlag)
            {
                // m_bEndFlg is set before Close so that FormClosing runs its end path.
                // m_bChengeAns is still false at this point, so no confirmation appears, and the
                // finally block then picks BackProcess or ClearProcess.
                MessageBox.Show("承認経路が取得できません。", "承認経路取得エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_bEndFlg = true;
                this.Close();
                // The return keeps the display code below from running on a form that is already
                // closing. The calls below depend on their order: SetDisplayObject must come
                // before AllDataDisplay, because ClearDisplay loops over m_dispLabelControl, and
                // SetConfirmationForm resizes panels only after they have been filled.
                return;
            }


            // 表示要素を配列へ格納
            SetDisplayObject();

            // 画面レイアウト初期化
            InitDispLayout();

            // ２）全データを表示する
            AllDataDisplay();

            // 承認者でなければ確認のみ
            SetConfirmationForm();

            // 変更フラグ初期化
            m_bChengeAns = false;
        }

        // 変更が発生した場合にフラグを立てる
        private void valueChange(object sender, System.EventArgs e)
        {
            // This handler is wired only to txtHoppesDate.TextChanged. Assignments made in code,
            // such as the one in SetPetitionData, fire it as well, which is why Load and
            // AllDataDisplay clear the flag after filling the screen.
            m_bChengeAns = true;
        }

        /// <summary>
        /// This normalizes a short date typed into txtHoppesDate to the current year and then
        /// checks it. Problems are only reported; focus is not held in the box, so the user can
        /// move on with an invalid value.
        /// </summary>
        private void txtHoppesDate_Validated(object sender, EventArgs e)
        {
            try
            {
                // Leaving the box by pressing the end button skips all date handling, so closing
                // never stops at a date message.
                if (ActiveControl == btnEnd)
                {
                    return;
                }

                // 入力値チェック
                TextBox txtB = (TextBox)sender;

                // 単項目チェック
                if (CommonMotions.chkNumeric(txtB.Text, false))
                {
                    // A numeric entry of up to four characters is read as month then day. For
                    // example, "0315" becomes the current year + "/03/15", with each part padded
                    // to two digits by ToString("00").
                    if (txtB.Text.ToString().Length <= 4)
                    {
                        txtB.Text = DateTime.Now.Year.ToString()
                            + "/"
                            + CommonMotions.cnvInt(txtB.Text.Substring(0, 2)).ToString("00")
                            + "/"
                            + CommonMotions.cnvInt(txtB.Text.Substring(2)).ToString("00");
                    }
                }
                else
                {
                    // A non-numeric entry of up to five characters is split at its first slash.
                    // For example, "3/5" becomes the current year + "/03/05". Longer text, such as
                    // a full date, is passed on unchanged.
                    if (txtB.Text.ToString().Length <= 5)
                    {

                        txtB.Text = DateTime.Now.Year.ToString()
                             + "/"
                            + CommonMotions.cnvInt(
                            txtB.Text.Substring(0, txtB.Text.IndexOf("/")))
                            .ToString("00")
                            + "/"
                            + CommonMotions.cnvInt(
                            txtB.Text.Substring(txtB.Text.IndexOf("/") + 1))
                            .ToString("00");
                    }
                }

                // Text that is still not a date keeps its value and gets no message here.
                // DispFeildCheck reports it when an action button is pressed.
                if (!CommonMotions.chkDate(txtB.Text.ToString()))
                {
                    return;
                }

                // The value is rewritten in the current culture's short date format, so that the
                // checks below and later cnvDate calls read a single format.
                txtB.Text = DateTime.Parse(txtB.Text.ToString()).ToShortDateString();

                //各項目単項目チェック
                if (!CommonMotions.DispFieldDateCheck(m_dispLabelControl[10], true))
                {
                    // m_dispLabelControl[10] is txtHoppesDate (DispHeader.PetitionHopeDates), the
                    // same control as sender.
                    MessageBox.Show("希望承認日が異常です", "日付確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // A date before today only produces a notice. The box has only an OK button,
                    // so the value is always kept.
                    if (CommonMotions.cnvDate(m_dispLabelControl[10].Text.ToString()).Date
                        < DateTime.Now.Date)
                    {
                        MessageBox.Show("月日が本日より前ですが、よろしいでしょうか？", "日付確認",
                            MessageBoxButtons.OK, MessageBoxIcon.Question);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // エンターキー処理
        private void FrmApprovalScreen_KeyDown(object sender,
            System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so the form sees keys first. Enter moves focus to
            // the next control and Shift+Enter to the previous one. SuppressKeyPress keeps the
            // Enter from reaching the focused control.
            if (e.KeyCode == Keys.Return)
            {
                ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

        }
        // 画面終了（×ボタン）
        private void FrmApprovalScreen_FormClosing(object sender,
             FormClosingEventArgs e)
        {
            // This runs on every close. m_bEndFlg is set only by the end button, the target-data
            // button and a failed route lookup in Load. The approval, hold, reject and petition
            // handlers close without it, so they skip the question and fall through to
            // ClearProcess.
            try
            {
                if (m_bEndFlg)
                {


                    // Only an edited desired date with no completed action triggers the question.
                    // Answering No cancels the close.
                    if (m_bChengeAns && MessageBox.Show("データに変更があります、" +
                        "申請・承認をせずに終了してよろしいでしょうか？", "終了確認",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                                == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally

            {
                // When btnTargetData has queued the next process (m_bTargetFlg), the process
                // control data is left exactly as DispTargetData set it.
                if (!m_bTargetFlg)
                {
                    // BackProcess is called only on an explicit end whose previous process step is
                    // the screen tied to this approval code, as checked by PrevProcessCheck. Every
                    // other close calls ClearProcess.
                    if (m_bEndFlg && PrevProcessCheck())
                    {
                        //ここに終了処理
                        ClsExcute.BackProcess();
                    }
                    else
                    {
                        ClsExcute.ClearProcess();
                    }


                }
            }
        }

        // 終了ボタン
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // txtHoppesDate is enabled only when DispButtonInput shows the petition button, that
            // is, when nothing has been petitioned yet. Only then is the OK/Cancel question asked.
            try
            {
                if (txtHoppesDate.Enabled && MessageBox.Show("申請されていませんが、終了しますか？", "終了確認",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }

                // Setting the flag before Close makes FormClosing run its change question and its
                // back/clear choice.
                m_bEndFlg = true;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            // The checks run in this order: the user's grid row must not already show the approved
            // text, the approver in the next row down must have approved, the desired date must be
            // valid, and the user must confirm. Any failed step leaves the data untouched.
            try
            {
                // 承認可否チェック
                if (!CheckUserAppStat())
                {
                    return;
                }

                if(!ChkApprovalOrder())
                {
                    return;
                }

                // 単項目チェック
                if (!DispFeildCheck())
                {
                    return;
                }

                if (MessageBox.Show("申請データを承認します、よろしいでしょうか？", "承認確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                // Status 2 is written with both flags true, so the paired estimate or budget
                // approval is written too. On success m_bChengeAns is cleared, so the close is not
                // questioned.
                if (!ApprovalDataUpDate(2, true, true))
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("工事申請データ承認", "承認");
                m_bChengeAns = false;

                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            // Unlike approve and hold, reject is allowed only for a user that ConstrAppLastOrder
            // accepts as last approver for this construction, approval code and order.
            // CheckUserAppStat is not run here.
            try
            {
                // 最終承認者判別
                if (!ClsCommonApproval.ConstrAppLastOrder(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    CommonMotions.LoginUserData.PersonCode))
                {
                    MessageBox.Show("最終承認資格者以外は不承認にできません。",
                        "不承認不可", MessageBoxButtons.OK, MessageBoxIcon.Error
                        );
                    return;
                }

                if (!ChkApprovalOrder())
                {
                    return;
                }

                // 単項目チェック
                if (!DispFeildCheck())
                {
                    return;
                }

                if (MessageBox.Show("申請データを不承認します、よろしいでしょうか？", "不承認確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                // Status 3 goes through the same path as approval, including the paired estimate
                // or budget record and the primary status update by the final approver.
                if (!ApprovalDataUpDate(3, true, true))
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("工事申請データ不承認", "不承認");
                m_bChengeAns = false;

                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        private void btnOnHold_Click(object sender, EventArgs e)
        {
            // Hold skips CheckUserAppStat, so a user whose row already shows the approved text can
            // still write status 1 once the order and date checks pass.
            try
            {
                if (!ChkApprovalOrder())
                {
                    return;
                }

                // 単項目チェック
                if (!DispFeildCheck())
                {
                    return;
                }

                if (MessageBox.Show("申請データを保留とします、よろしいでしょうか？", "保留確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                if (!ApprovalDataUpDate(1, true, true))
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("工事申請データ保留", "保留");
                m_bChengeAns = false;

                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnPetition_Click(object sender, EventArgs e)
        {
            // CheckEstimatePettion only warns, and OK continues the petition. The ledger check and
            // the date check below block it.
            try
            {
                // 申請チェック
                if (!CheckEstimatePettion())
                {
                    if (MessageBox.Show("営業担当者と申請者が違っています、\r\n" +
                        "承認が出来ない場合がありますが、申請してもよろしいでしょうか？",
                        "申請時確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                        == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // 単項目チェック
                if (!CheckLedgerApproval())
                {
                    MessageBox.Show("本体の工事詳細台帳が作成されていません。",
                        "申請エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!DispFeildCheck())
                {
                    return;
                }

                if (MessageBox.Show("工事案件の承認を申請します、よろしいでしょうか？",
                   "承認申請確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                // CreateProcessAppData with status 0 builds the petition record for this
                // construction, approval code and order. Its desired date then comes from
                // txtHoppesDate through the label array.
                ProcessApproval Rec = new ProcessApproval();
                ClsCommonApproval.CreateProcessAppData(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    0,
                    ref Rec
                    );

                Rec.ApprovalLimitDates = CommonMotions.cnvDate(m_dispLabelControl[(int)DispHeader.PetitionHopeDates].Text);

                // DataUpdate writes the petition. When the petitioner and approver labels show the
                // same name, it also approves the petition at once.
                if (!DataUpdate(Rec))
                {
                    return;
                }

                // Rec is passed by reference and is overwritten with the paired estimate or budget
                // petition when one applies. m_ApprovalCode is back at its value when this
                // returns.
                PetitionRequestEstimate(ref Rec);

                // For purchase requests, each caller-supplied purchase order is linked to this
                // approval in the detail table. CreateSubconMailQueue later finds the companies
                // through those rows.
                if (m_ApprovalCode == ApprovalOrder.Purchase)
                {
                    CreatePurchaseOrderLink();
                }

                // Only the safety and health plan code changes data here, by writing ORDERNO into
                // sfpdata. Every other code returns without a query.
                SetApprovalOrderNo();

                CommonMotions.EntryEndMessage("工事申請データ", "申請");
                m_bChengeAns = false;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

            }
        }

        private void btnRePetition_Click(object sender, EventArgs e)
        {
            // The repository and the date dialog are created before the try so that finally can
            // close and dispose them on every path, including the early returns.
            IOProcessApproval lAppDB = new IOProcessApproval();
            FrmInputDate subForm = new FrmInputDate();
            try
            {
                // メッセージ出力
                if (MessageBox.Show("工事案件の再度申請します、よろしいでしょうか？",
                   "再申請確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information)
                   == DialogResult.No)
                {
                    return;
                }

                // FrmInputDate supplies the new petition date that RePetitionExec writes for this
                // approval and for its estimate/budget partner.
                if (subForm.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                // One transaction covers the reset of this approval and of its partner. A failure
                // in either one rolls back before returning.
                lAppDB.connect();
                lAppDB.beginTran();

                // 再申請処理
                if (!RePetitionExec(lAppDB, m_ApprovalCode, subForm.ExcuteDate))
                {
                    lAppDB.rollback();
                    return;
                }

                if (!RePetitionRequestEstimate(lAppDB, m_ApprovalCode, subForm.ExcuteDate))
                {
                    lAppDB.rollback();
                    return;
                }

                CommonMotions.EntryEndMessage("工事申請データ再申請", "再申請");
                m_bChengeAns = false;

                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The finally block commits and closes the connection whichever way the handler
                // leaves.
                lAppDB.commit();
                lAppDB.close();
                lAppDB = null;

                subForm.Dispose();
                subForm = null;
            }

        }

        private void btnNotPetition_Click(object sender, EventArgs e)
        {
            IOProcessApproval pAppDB = new IOProcessApproval();
            try
            {
                // メッセージ出力
                if (MessageBox.Show("工事案件の申請を取消します、よろしいでしょうか？",
                   "申請取消確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information)
                   == DialogResult.No)
                {
                    return;
                }
                // Sequence -1 is the same argument that SetCurrentApproval and RePetitionExec
                // extend with their own SeqNo conditions. Here the key goes to DeleteAction
                // unchanged.
                string strKeyValue = pAppDB.CreatePrimarykeyString(m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    -1, "");

                if (!pAppDB.DeleteAction(strKeyValue, true))
                {
                    MessageBox.Show("申請取消しに失敗しました。", "取消しエラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // For purchase requests the purchase-order link rows are removed as well. Other
                // approval codes need no follow-up.
                NotPetitionAfter();

                CommonMotions.EntryEndMessage("工事申請データ", "申請取消");
                m_bChengeAns = false;
                this.Close();

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                pAppDB.close();
                pAppDB = null;
            }
        }

        private void btnTargetData_Click(object sender, EventArgs e)
        {
            try
            {
                // DispTargetData queues the screen that shows the data under approval. Both flags
                // are set before Close, so FormClosing keeps that queued process instead of
                // calling BackProcess or ClearProcess, and still asks if the date was edited.
                DispTargetData();

                m_bTargetFlg = true;
                m_bEndFlg = true;

                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnEntryComment_Click(object sender, EventArgs e)
        {
            // true adds a new top-level comment. The reply button passes false to add the comment
            // under the selected node.
            CreateTreeViewComment(true);
        }

        private void btnReturnComment_Click(object sender, EventArgs e)
        {
            // A reply needs a selected node. CreateTreeViewComment shows an error and returns
            // without one.
            CreateTreeViewComment(false);
        }

        private void btnRemoveComment_Click(object sender, EventArgs e)
        {
            // This removes the selected comment together with its replies, then rewrites all
            // stored comments of this approval from the tree.
            RemoveTreeViewComment();
        }

        private void btnEditComment_Click(object sender, EventArgs e)
        {
            // Editing, like every comment change, ends in EntryComment, which rewrites all
            // comments of the current approval code.
            EditTreeViewComment();
        }

        // ダブルクリックでコメント編集
        private void tvDispData_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the tree does the same as the edit button, on whichever node is
            // selected.
            EditTreeViewComment();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Only one help window exists at a time. helpfrm stays set while it is open, and
            // FrmHelp_FormClosed clears it.
            try
            {
                // ヘルプ画面表示中は何もしない
                if (helpfrm != null) return;

                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                // 205 is passed to FrmHelp as its ProcessNo. DispbtnTargetData searches the
                // process history for the same number.
                helpfrm.ProcessNo = 205;
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        //ヘルプ閉じた時
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and clearing the reference lets btnHelp_Click open the window again.
                // Activate returns focus to this form.
                helpfrm.Dispose();
                helpfrm = null;

                GC.Collect();

                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #region プロパティ
        /// <summary>
        /// プロパティ
        /// </summary>
        public int ConstructionCode
        {
            // The caller sets ConstructionCode, ApprovalCode, OrderNo and, where needed,
            // PurchaseOrderSeqNo and DataCount before showing the form. Load reads them straight
            // away.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        /// <summary>
        /// プロパティ
        /// </summary>
        public int ApprovalCode
        {
            get { return m_ApprovalCode; }
            set { m_ApprovalCode = value; }
        }

        /// <summary>
        /// プロパティ
        /// </summary>
        public int OrderNo
        {
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        /// <summary>
        /// プロパティ
        /// </summary>
        public List<int> PurchaseOrderSeqNo
        {
            // The list itself is stored rather than a copy, so later changes made by the caller
            // are seen here.
            set { m_PurchaseOrderSeqNo = value; }
            get { return m_PurchaseOrderSeqNo; }
        }

        /// <summary>
        /// プロパティ
        /// </summary>
        public int DataCount
        {
            // DataCount selects the sfpdata row that SetApprovalOrderNo updates for the safety
            // plan approval.
            set { m_DataCount = value; }
            get { return m_DataCount; }
        }

        /// <summary>
        /// 1人承認時の申請・承認処理
        /// </summary>
        public bool OneApprovalProcess
        {
            // Reading this property performs a full petition with database writes: desired date
            // set to today, the paired estimate/budget petition, purchase links and
            // ApprovalNextProcess. The result tells whether the first petition write succeeded.
            get { return OneOpePetitionApproval(); }
        }
        #endregion プロパティ

        #region メソッド一覧
        #region 申請時処理

        /// <summary>
        /// This runs after the final approval of a petition that was still open (from
        /// ApprovalDataUpDate), and after a one-person petition. It dispatches on m_ApprovalCode,
        /// and the results of the helpers it calls are not returned.
        /// </summary>
        private void ApprovalNextProcess()
        {
            try
            {
                switch (m_ApprovalCode)
                {
                    // 工事予算書承認
                    case ApprovalOrder.Construction:
                        // For budget approval the ledger is created, extended or merged according
                        // to the construction's join and tying flags.
                        CaretaLedgerData();
                        break;
                    // 手配申請書
                    case ApprovalOrder.Purchase:
                        // For purchase requests only the ProductType.Anzen build queues
                        // subcontractor mails. The other product types listed do nothing.
                        switch (ProductDefine.ProductType)
                        {
                            case ProductType.Anzen:
                                CreateSubconMailQueue();
                                break;
                            case ProductType.Koutaku:
                            case ProductType.Kantan:
                            case ProductType.MiniKoutaku:
                                break;
                        }
                        break;
                    // 支払通知書の台帳データ
                    case ApprovalOrder.Attendance:
                        // For the attendance code, the billed amount of the order's request month
                        // is posted to the ledger, or stored until a ledger exists.
                        CaretaBillingLedgerData();
                        break;
                    // 13安全衛生指導計画書
                    case ApprovalOrder.Safetyandhealth:
                        switch (ProductDefine.ProductType)
                        {
                            case ProductType.Anzen:
                                // For the safety plan under Anzen, the sfpdata order number is
                                // written before CreateSafetyPatrol is called.
                                SetApprovalOrderNo();

                                CreateSafetyPatrol();

                                break;
                            case ProductType.Koutaku:
                            case ProductType.Kantan:
                            case ProductType.MiniKoutaku:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// This is the ledger work after a final construction-budget approval. A standalone
        /// construction (JoinFlg OFF) that is not a child (TyingFlg not Tying) gets a new ledger plus
        /// advance payments. A child's rows are added to its parent's ledger. Joined constructions
        /// go through JoinDataCreate.
        /// </summary>
        private bool CaretaLedgerData()
        {
            // The budget code is looked up by its display name in ClsExcute.AppovalList. First
            // throws when that name is absent, and the catch then returns false.
            try
            {
                // 工事予算書承認
                int nBudget = ClsExcute.AppovalList.First(
                    x => x.Value.Equals("工事予算書承認")).Key;

                // Any other approval code needs no ledger work and counts as success.
                if (m_ApprovalCode != nBudget)
                {
                    return true;
                }

                // 子工事
                if (m_ConstrBaseRec.JoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.Standard)
                {
                    // 幹工事
                    if (m_ConstrBaseRec.TyingFlg != (int)ConstructionBaseInfo.TyingFlgDef.Tying)
                    {

                        // MakingLedgerData also moves advance payments that were stored before the
                        // ledger existed.
                        if (!MakingLedgerData())
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!AddingLedgerData())
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    if (!JoinDataCreate())
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// This creates the ledger through ClsChangeLedgerData, then posts any amounts that
        /// CaretaBeforeCreatingLedger stored while no ledger existed. Each step shows its own error
        /// message and returns false on failure.
        /// </summary>
        private bool MakingLedgerData()
        {
            try
            {
                if (!ClsChangeLedgerData.MakingLedgerData(m_ConstructionCode))
                {
                    MessageBox.Show("工事詳細台帳作成に失敗しました。",
                        "台帳作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (!BeforeValueInLedger())
                {
                    MessageBox.Show("工事詳細台帳、前受金書込みに失敗しました。",
                        "台帳作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            return false;
        }

        /// <summary>
        /// This moves BeforeCreatingLedger rows into ledger execute rows of the new ledger. Having
        /// no stored rows counts as success.
        /// </summary>
        private bool BeforeValueInLedger()
        {
            IOConstructionLedgerDetail lpCLDDB = new IOConstructionLedgerDetail();
            IOConstructionLedgerExcute lpCLEDB = new IOConstructionLedgerExcute();
            IOBeforeCreatingLedger lpBCLDB = new IOBeforeCreatingLedger();

            try
            {
                // 前受金情報問い合わせ
                StringBuilder strPrimaryKey = new StringBuilder();
                // The lookup key is this construction, the SalesAmount group and target month 0,
                // built with the same helper that CaretaBeforeCreatingLedger uses for its key.
                strPrimaryKey.Append(lpBCLDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    (int)PaymentLine.SalesAmount,
                    0));

                // 何もなければ何もしない。
                List<BeforeCreatingLedger> BCLList
                    = new List<BeforeCreatingLedger>();

                if (!lpBCLDB.SelectAction(
                    strPrimaryKey.ToString(),
                    ref BCLList,
                    true))
                {
                    return false;
                }

                // 無いとき
                if (BCLList.Count < 1)
                {
                    return true;
                }

                // Changes to execute rows run in one transaction on lpCLEDB. The detail lookups go
                // through lpCLDDB with their own access.
                lpCLEDB.connect();
                lpCLEDB.beginTran();

                // 前受金存在時
                foreach (BeforeCreatingLedger Rec in BCLList)
                {
                    strPrimaryKey.Clear();
                    strPrimaryKey.Append(lpCLDDB.CreatePrimarykeyString(
                        m_ConstructionCode,
                        Rec.GroupCount,
                        0, ""));

                    ConstructionLedgerDetail LDRec
                        = new ConstructionLedgerDetail();
                    // 台帳詳細情報
                    if (!lpCLDDB.SelectAction(
                        strPrimaryKey.ToString(),
                        ref LDRec,
                        true))
                    {
                        // A stored payment whose group has no ledger detail row is skipped, and
                        // its BeforeCreatingLedger row is left as it is.
                        continue;
                    }
                    // 該当台帳行番号にゼロ書き
                    strPrimaryKey.Clear();
                    strPrimaryKey.Append(lpBCLDB.CreatePrimarykeyString(
                        m_ConstructionCode,
                        Rec.GroupCount,
                        Rec.TargetMonth));

                    // 初回はアレだけど常にDelateしとく。
                    lpCLEDB.DeleteAction(strPrimaryKey.ToString(), false);

                    // 対象月から列を取得する
                    int LenC, LingC;
                    // TargetMonth is a yyyymm number. For example, 202403 / 100 = 2024.03
                    // truncates to 2024, and 202403 % 100 = 3, which gives 1 March 2024 below.
                    LenC = CommonMotions.cnvTruncate(Rec.TargetMonth / 100d);
                    LingC = Rec.TargetMonth % 100;

                    DateTime TargetDate = new DateTime(LenC, LingC, 1);

                    ConstructionLedgerExcute CLERec
                        = new ConstructionLedgerExcute();
                    CLERec.ConstructionCode = Rec.ConstructionCode;
                    CLERec.GroupCount = Rec.GroupCount;
                    CLERec.LineCount = LDRec.LineCount;
                    // The ledger column for that month is computed by ClsChangeLedgerData from
                    // this construction's ledger, inside the open transaction.
                    CLERec.ColumnCount = ClsChangeLedgerData.CalcTargetMonthToColumn(
                        lpCLEDB, false, Rec.ConstructionCode, TargetDate);
                    CLERec.PaymentAmount = (double)Rec.PaymentAmount;
                    CLERec.TargetMonth = TargetDate;
                    CLERec.EntryDate = DateTime.Now;
                    CLERec.UpdateDate = DateTime.Now;

                    // A failed insert rolls back and leaves the loop. The remaining payments are
                    // not posted.
                    if (!lpCLEDB.InsertAction(CLERec, false))
                    {
                        lpCLEDB.rollback();
                        break;
                    }

                }

                lpCLEDB.commit();

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // All three repositories are closed on every path, including the early returns.
                lpCLDDB.close();
                lpCLDDB = null;

                lpCLEDB.close();
                lpCLEDB = null;

                lpBCLDB.close();
                lpBCLDB = null;
            }
        }

        /// <summary>
        /// This is used for a child construction: ClsChangeLedgerData adds its rows to the parent
        /// ledger. A failure shows a message and returns false.
        /// </summary>
        private bool AddingLedgerData()
        {
            try
            {
                if (!ClsChangeLedgerData.AddingLedgerData(m_ConstructionCode))
                {
                    MessageBox.Show("工事詳細台帳データ追加に失敗しました。",
                        "台帳作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            return false;
        }

        /// <summary>
        /// This is used for a construction flagged as joined. It finds the construction it is
        /// joined into, widens that construction's period to cover this one, and merges this
        /// construction's budget data into it.
        /// </summary>
        private bool JoinDataCreate()
        {
            IOConstructionBaseInfo lBIDB = new IOConstructionBaseInfo();
            IOConstructionLink lCLDB = new IOConstructionLink();
            IOConstructionLedger lCLRDB = new IOConstructionLedger();
            try
            {
                // Three connections each carry their own transaction. They are committed one after
                // another only when every step has succeeded.
                lBIDB.connect();
                lBIDB.beginTran();

                lCLDB.connect();
                lCLDB.beginTran();

                lCLRDB.connect();
                lCLRDB.beginTran();

                // The link row whose FLUCTUATIONCODE is this construction and whose LINKTYPE is
                // JoinType names the combined construction in its ConstructionCode.
                string strCondition = string.Format(" WHERE FLUCTUATIONCODE = {0}",
                    m_ConstructionCode);
                strCondition += string.Format(" AND LINKTYPE = {0}",
                    (int)ConstructionLink.DataTypeDef.JoinType);

                ConstructionLink lnkRec = new ConstructionLink();
                // とりあえず結合工事番号取得
                if (!lCLDB.SelectAction(strCondition, ref lnkRec, false))
                {
                    return false;
                }
                //台帳情報
                string strPrimaryKey = lCLRDB.CreatePrimarykeyString(lnkRec.ConstructionCode);
                // The combined construction's ledger row supplies the current start and end that
                // are compared below.
                ConstructionLedger lRec = new ConstructionLedger();

                if (!lCLRDB.SelectAction(strPrimaryKey, ref lRec, false))
                {
                    return false;
                }

                // The combined construction's period is widened only where its ledger does not
                // already cover this construction's period. Start and end are checked separately.
                if(lRec.ConstructionStart > m_ConstrBaseRec.ConstructionPeriodStart)
                {
                    // For example, a ledger start of 1 April and a construction start of 1 March
                    // moves the combined start to 1 March. An earlier or equal ledger start leaves
                    // it unchanged.
                    if(!lBIDB.UpdateFeild(lnkRec.ConstructionCode,(int)IOConstructionBaseInfo.TableColumn.ConstructionPeriodStart
                        ,m_ConstrBaseRec.ConstructionPeriodStart,false))
                    {
                        return false;
                    }
                }

                // The end is handled the same way: only an end later than the ledger's end is
                // written.
                if(lRec.ConstructionEnd < m_ConstrBaseRec.ConstructionPeriodEnd)
                {
                    if(!lBIDB.UpdateFeild(lnkRec.ConstructionCode,(int)IOConstructionBaseInfo.TableColumn.ConstructionPeriodEnd,
                        m_ConstrBaseRec.ConstructionPeriodEnd,false))
                    {
                        return false;
                    }
                }

                // MakeJoinForBudgetData takes a list of construction codes. Here the list holds
                // only the current construction.
                List<int> lintJCodeList = new List<int>();
                // 現在の工事IDを結合申請対象とする
                lintJCodeList.Add(m_ConstructionCode);

                if (!ClsChangeLedgerData.MakeJoinForBudgetData(lnkRec.ConstructionCode, lintJCodeList))
                {
                    // A failed merge rolls back all three transactions, so the period changes
                    // above are not kept.
                    lBIDB.rollback();
                    lCLDB.rollback();
                    lCLRDB.rollback();

                    MessageBox.Show("結合工事詳細台帳追加に失敗しました。",
                        "台帳作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                lBIDB.commit();
                lCLDB.commit();
                lCLRDB.commit();

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                lBIDB.close();
                lBIDB = null;

                lCLDB.close();
                lCLDB = null;

                lCLRDB.close();
                lCLRDB = null;
            }

            return false;
        }
        private void CreateSafetyPatrol()
        {

        }

        // 支払通知書の台帳データを作成する。
        private bool CaretaBillingLedgerData()
        {
            // This posts the billed total of this order's request month into the ledger's
            // SalesAmount group. When the construction has no ledger yet, it stores the total as a
            // BeforeCreatingLedger row instead.
            IOConstructionLedger lpCLDB = new IOConstructionLedger();
            IOConstructionLedgerExcute lpCLEDB = new IOConstructionLedgerExcute();
            IOConstructionLedgerDetail lpCLDDB = new IOConstructionLedgerDetail();
            IORequestHead lpRHDB = new IORequestHead();
            IOBeforeCreatingLedger lpBCLDB = new IOBeforeCreatingLedger();


            try
            {
                // ①まずは当該工事決定済請求情報を取得し、該当請求月を取得する。
                StringBuilder strSQL = new StringBuilder();
                strSQL.Clear();
                // The request head for this construction and order supplies RequestMonth in yyyymm
                // form.
                strSQL.AppendFormat(" Where REQCONSTRUCTIONCODE = {0}", m_ConstructionCode);
                strSQL.AppendFormat(" And ORDERNO = {0}", m_OrderNo);

                ProcessManagement.DataModel.RequestHead rhRec
                    = new ProcessManagement.DataModel.RequestHead();

                // 請求予定月
                if (!lpRHDB.SelectAction(strSQL.ToString(), ref rhRec, true))
                {
                    return false;
                }

                // For example, 202411 gives y = 2024 and m = 11, so dtTargetDate is 1 November
                // 2024.
                int y = CommonMotions.cnvTruncate(rhRec.RequestMonth / (double)100);
                int m = rhRec.RequestMonth % 100;
                DateTime dtTargetDate = new DateTime(y,m,1);

                // ②請求情報合計値を取得する。
                strSQL.Clear();
                // This sums REQUESTAMOUNT over every request head of this construction billed in
                // that month, not only the one for this order. DATE_FORMAT with '%Y%m' turns the
                // billing date into the same yyyymm number for the comparison.
                strSQL.Append("Select");
                strSQL.Append(" REQCONSTRUCTIONCODE");
                strSQL.Append(", BILLINGDATE");
                strSQL.Append(", SUM(REQUESTAMOUNT)");
                strSQL.Append(" From REQUESTHEAD");
                strSQL.AppendFormat(" Where REQCONSTRUCTIONCODE = {0}", m_ConstructionCode);
                strSQL.AppendFormat(" And DATE_FORMAT(BILLINGDATE, '%Y%m') = {0}", rhRec.RequestMonth);

                ArrayList alTemp = new ArrayList();

                if (!lpRHDB.ExecuteReader(strSQL.ToString(), ref alTemp, true))
                {
                    return false;
                }

                // Index 2 of the first row is the SUM column. An empty result makes the method
                // fail.
                if (alTemp.Count < 1)
                {
                    return false;
                }

                long lTotal = CommonMotions.cnvLong(((Object[])alTemp[0])[2]);

                // ③当該工事帳票履歴を検索する。
                strSQL.Clear();
                strSQL.Append(lpCLDB.CreatePrimarykeyString(m_ConstructionCode));


                List<ConstructionLedger> CLList = new List<ConstructionLedger>();
                if (!lpCLDB.SelectAction(strSQL.ToString(), ref CLList, true))
                {
                    return false;
                }

                // With no ledger rows, the total is kept in BeforeCreatingLedger so that
                // BeforeValueInLedger can post it when the ledger is created.
                if (CLList.Count < 1)
                {
                    
                    if(! CaretaBeforeCreatingLedger(lpBCLDB,rhRec.RequestMonth,lTotal))
                    {
                        return false;
                    }

                    return true;
                }

                // ④帳票作成済の場合は、請求明細から支払通知書（請求業者数分）
                // 発行予定月を前受金を計上する。
                // 該当工事の工事詳細台帳情報を取得する。といっても１件
                // 前受け科目行の列分布を考える必要あり
                List<ConstructionLedgerDetail> CLDList = new List<ConstructionLedgerDetail>();
                strSQL.Clear();
                // Only the first detail row of the SalesAmount group is used below, for GroupCount
                // and LineCount.
                strSQL.Append(lpCLDDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    (int)PaymentLine.SalesAmount, 
                    0, ""));

                if (!lpCLDDB.SelectAction(strSQL.ToString(), ref CLDList, true))
                {
                    return false;
                }

                // 工事日数分の情報を取得し、対象月が支払い通知書の請求月を
                //　含んだところに前受金を張り出してあげる
                strSQL.Clear();
                strSQL.Append(lpCLEDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    (int)PaymentLine.SalesAmount,
                    CLDList[0].LineCount,
                    0));
                // Any existing execute row must be for exactly this target month.
                strSQL.AppendFormat(
                    " AND DATE(TargetMonth) = DATE('{0}') ",
                    dtTargetDate.ToShortDateString());

                List<ConstructionLedgerExcute> CLEList
                    = new List<ConstructionLedgerExcute>();

                if (!lpCLEDB.SelectAction(strSQL.ToString(), ref CLEList, true))
                {
                    return false;
                }

                //列数を計算する
                int nVal = ClsChangeLedgerData.CalcTargetMonthToColumn(
                    lpCLEDB,
                    true,
                    ConstructionCode,
                    dtTargetDate);

                // The new total replaces an existing cell for the month rather than adding to it.
                // Because it sums the whole month, a repeated bill still gives the month's full
                // amount.
                ConstructionLedgerExcute Rec = new ConstructionLedgerExcute();

                Rec.ConstructionCode = m_ConstructionCode;
                Rec.GroupCount = CLDList[0].GroupCount;
                Rec.LineCount = CLDList[0].LineCount;
                Rec.ColumnCount = nVal;
                Rec.PaymentAmount = lTotal;
                Rec.TargetMonth = dtTargetDate;


                // An existing row for the month is updated under its full key; otherwise a new row
                // is inserted.
                if (CLEList.Count > 0)
                {
                    strSQL.Clear();
                    strSQL.Append(lpCLEDB.CreatePrimarykeyString(
                        Rec.ConstructionCode,
                        Rec.GroupCount,
                        Rec.LineCount,
                        Rec.ColumnCount));
                    if (!lpCLEDB.UpdateAction(
                        strSQL.ToString(),
                        Rec, true))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!lpCLEDB.InsertAction(Rec, true))
                    {
                        return false;
                    }

                }


                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                lpCLDB.close();
                lpCLDB = null;

                lpCLEDB.close();
                lpCLEDB = null;

                lpCLDDB.close();
                lpCLDDB = null;

                lpRHDB.close();
                lpRHDB = null;

                lpBCLDB.close();
                lpBCLDB = null;
            }

            return false;
        }


        /// <summary>
        /// This inserts or updates a row keyed by construction, the SalesAmount group and the
        /// yyyymm request month. A second bill in the same month overwrites the stored amount with
        /// the new monthly total.
        /// </summary>
        private bool CaretaBeforeCreatingLedger(
            IOBeforeCreatingLedger BCLDB,
            int nRequestMonth,
            long lAmount)
        {
            try
            {
                BeforeCreatingLedger Rec = new BeforeCreatingLedger()
                {
                    ConstructionCode = m_ConstructionCode,
                    GroupCount = (int)PaymentLine.SalesAmount,
                    TargetMonth = nRequestMonth,
                    PaymentAmount = (decimal)lAmount
                };

                StringBuilder sb = new StringBuilder();
                sb.Append(BCLDB.CreatePrimarykeyString(
                    Rec.ConstructionCode,
                    Rec.GroupCount,
                    Rec.TargetMonth));

                List<BeforeCreatingLedger> BCLList
                    = new List<BeforeCreatingLedger>();

                if (!BCLDB.SelectAction(
                    sb.ToString(),
                    ref BCLList,
                    true))
                {
                    return false;
                }

                // No row under the key means insert; otherwise the same key string is used for the
                // update.
                if (BCLList.Count < 1)
                {
                    if (!BCLDB.InsertAction(Rec, true))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!BCLDB.UpdateAction(sb.ToString(), Rec, true))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

            return false;
        }

        // 協力会社メール送信キュー作成
        private bool CreateSubconMailQueue()
        {
            // 送信情報
            IOAllFreeSQL lpAFDB = new IOAllFreeSQL();
            // 送信テーブル
            IOSubConMailQueue lMqDB = new IOSubConMailQueue();
            // 送信者
            IOMPersonInCharge lpPICMDB = new IOMPersonInCharge();

            try
            {
                // The same construction name, sender name and order number go into Argument0 to
                // Argument2 of every queued mail, and into the duplicate check in the query.
                string strDetail = m_ConstrBaseDetailRec.DetailString;
                // 送信者名
                StringBuilder strSQL = new StringBuilder();
                // The sender is the construction person of the construction record. If that person
                // cannot be read, nothing is queued and false is returned.
                strSQL.Append(lpPICMDB.CreatePrimarykeyString(m_ConstrBaseRec.ConstructionPersonCode));
                PersonInChargeMaster pICMRec = new PersonInChargeMaster();

                // 工事担当者エラーは致命的
                if (!lpPICMDB.SelectAction(strSQL.ToString(), ref pICMRec, true))
                {
                    return false;
                }

                string PersonName = pICMRec.PersonName;

                // 送信先
                strSQL.Clear();
                // The query selects the company of each purchase order linked to this approval and
                // order through processapprovaldetail (SerialNo joined to purchaseorder.SeqNo).
                // NOT EXISTS drops any company that already has a purchase-order mail queued with
                // the same three arguments, so running it again queues no duplicates.
                strSQL.Append("Select");
                strSQL.Append(" A.ConstructionCode");
                strSQL.Append(", A.OrderNo");
                strSQL.Append(", A.SerialNo");
                strSQL.Append(", B.CompanyCode");
                strSQL.Append(" From processapprovaldetail As A");
                strSQL.Append("      Inner Join purchaseorder AS B");
                strSQL.Append("            On B.ConstructionCode = A.ConstructionCode");
                strSQL.Append("            And B.SeqNo = A.SerialNo");
                strSQL.Append(" Where");
                strSQL.AppendFormat(" A.ConstructionCode = {0}", m_ConstructionCode);
                strSQL.AppendFormat(" And A.ApprovalCode = {0}", (int)ApprovalOrder.Purchase);
                strSQL.AppendFormat(" And A.OrderNo = {0}", m_OrderNo);
                strSQL.Append("       And Not Exists(Select * From subconmailqueue As C");
                strSQL.Append("                               Where C.CompanyCode = B.CompanyCode");
                strSQL.AppendFormat("                         And C.MailDelivery = {0}", (int)MailInfo.PurchaseOrder);
                // Text placed inside quoted literals passes through EscapeSqlString.
                strSQL.AppendFormat("                         And C.Argument0 = '{0}'", EscapeSqlString(strDetail));
                strSQL.AppendFormat("                         And C.Argument1 = '{0}'", EscapeSqlString(PersonName));
                strSQL.AppendFormat("                         And C.Argument2 = '{0}')", m_OrderNo);
                strSQL.Append(" Order By A.ConstructionCode, A.SerialNo");

                ArrayList alTemp = new ArrayList();

                if (!lpAFDB.ExecuteReader(strSQL.ToString(), ref alTemp, true))
                {
                    return false;
                }

                // 対象なし
                if (alTemp.Count < 1)
                {
                    return true;
                }

                // キュー番号取得
                int nQueSeqNo = lMqDB.SelectMaxQueSeqNo("", true) + 1;

                lMqDB.connect();
                lMqDB.beginTran();

                bool bRet = true;

                // Each row of the query becomes one unsent queue entry. A company linked through
                // several purchase orders appears once per row.
                List<SubConMailQueue> lpMQList = new List<SubConMailQueue>();

                // Mail作成
                foreach (Object[] obData in alTemp)
                {
                    SubConMailQueue Rec = new SubConMailQueue();


                    Rec.SeqNo = nQueSeqNo;
                    Rec.CompanyCode = CommonMotions.cnvInt(obData[3]);
                    Rec.MailDelivery = (int)MailInfo.PurchaseOrder;
                    Rec.Argument0 = strDetail;
                    Rec.Argument1 = PersonName;
                    Rec.Argument2 = m_OrderNo.ToString();
                    Rec.Status = (int)SubConMailQueue.StatusDef.UnSent;

                    lpMQList.Add(Rec);
                }

                // The whole list is inserted in the open transaction. A failure rolls back, shows
                // a message and returns false.
                if (!lMqDB.InsertAction(lpMQList, false))
                {
                    lMqDB.rollback();
                    MessageBox.Show("協力会社メール送信キュー：書込みエラー。",
                        "書込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    bRet = false;

                    return bRet;
                }

                lMqDB.commit();

                return bRet;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                lpAFDB.close();
                lpAFDB = null;

                lMqDB.close();
                lMqDB = null;

                lpPICMDB.close();
                lpPICMDB = null;
            }
            return false;
        }

        /// <summary>
        /// SQL文字列リテラル用のエスケープ
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            // null becomes an empty string, so the literal becomes ''.
            if (value == null)
            {
                return string.Empty;
            }
            // Backslashes are doubled and single quotes are doubled. For example, it's becomes
            // it''s and a\b becomes a\\b, so a value cannot end the quoted literal early.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 手配申請書の承認中間テーブル作成
        /// </summary>
        private void CreatePurchaseOrderLink()
        {

            IOProcessApprovalDetail ProcessAppDetailDB =
                new IOProcessApprovalDetail();

            try
            {
                // All links are written in one transaction. The first failed insert rolls back and
                // stops the loop, and finally then commits and closes.
                ProcessAppDetailDB.connect();
                ProcessAppDetailDB.beginTran();

                for (int i = 0; i < m_PurchaseOrderSeqNo.Count; i++)
                {
                    // Each purchase order sequence number becomes the LinkCode of one new detail
                    // row.
                    if (!CreateApprovalDetailData(ProcessAppDetailDB, m_PurchaseOrderSeqNo[i]))
                    {
                        ProcessAppDetailDB.rollback();
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ProcessAppDetailDB.commit();
                ProcessAppDetailDB.close();
                ProcessAppDetailDB = null;
            }
        }

        /// <summary>
        /// 申請取消時に承認経路情報を消す
        /// </summary>
        private void RemoveApprovalLinkDetail()
        {
            IOProcessApprovalDetail ProcessAppDetailDB =
                new IOProcessApprovalDetail();
            try
            {
                // This deletes every link row of this construction, approval code and order in its
                // own transaction. Errors are only logged, and NotPetitionAfter still reports
                // success.
                ProcessAppDetailDB.connect();
                ProcessAppDetailDB.beginTran();


                // 削除条件を作る
                StringBuilder strPrimaryKey = new StringBuilder();
                strPrimaryKey.Append(ProcessAppDetailDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    0, ""));

                // 条件付き削除
                ProcessAppDetailDB.DeleteAction(strPrimaryKey.ToString(), false);

                ProcessAppDetailDB.commit();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ProcessAppDetailDB.close();
                ProcessAppDetailDB = null;
            }
        }

        /// <summary>
        /// Only the safety and health plan code builds a statement. It writes the current order
        /// number into the sfpdata row chosen by construction code and DataCount.
        /// </summary>
        private bool SetApprovalOrderNo()
        {
            IOPersonApproval IOLPAppDB = new IOPersonApproval();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                switch (m_ApprovalCode)
                {
                    // 13安全衛生指導計画書
                    case ApprovalOrder.Safetyandhealth:
                        strSQL.AppendFormat("UPDATE sfpdata SET ORDERNO = {0}", m_OrderNo);
                        strSQL.AppendFormat(" WHERE ConstructionCode = {0}", m_ConstructionCode);
                        strSQL.AppendFormat(" AND DataCount = {0}", m_DataCount);
                        break;
                    default:
                        break;
                }
                // An empty builder means this approval code has nothing to update, which counts as
                // success.
                if (strSQL.ToString().Length == 0)
                {
                    return true;
                }

                if (!IOLPAppDB.ExecuteNonQuery(strSQL.ToString(), true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOLPAppDB.close();
                IOLPAppDB = null;
            }
            return false;
        }

        #endregion

        #region 初期表示
        /// <summary>
        /// 全データ表示
        /// </summary>
        private void AllDataDisplay()
        {
            // ①表示用データクリア
            ClearDisplay();

            // ②工事基本情報表示
            if (!SetBaseInfoData())
            {
                // Each step needs the one before it. SetBaseInfoData loads the records and
                // m_ApprovalList, SetHeader reads m_ConstrBaseRec, SetApprovalData builds the grid
                // from the list, and SetCurrentApproval scans the grid. A failed step leaves the
                // rest of the screen empty.
                return;
            }

            // ③ヘッダ表示
            if (!SetHeader())
            {
                return;
            }

            // ④当申請情報表示
            if (!SetApprovalData())
            {
                return;
            }

            // ⑤承認担当者情報
            if (!SetCurrentApproval())
            {
                // When this step fails, the comments, the petition section and the target-data
                // button setup are skipped as well.
                return;
            }

            // ⑥コメント表示
            DispTreeViewComment();

            // ⑦申請者情報
            SetPetitionData();

            // ⑧データ表示ボタン対応
            DispbtnTargetData();

            // ⑨変更データチェック初期化
            m_bChengeAns = false;

        }
        /// <summary>
        /// 直前の処理が承認対象の処理かを確認する
        /// </summary>
        /// <returns></returns>
        private bool PrevProcessCheck()
        {
            // This returns true only when the process step just before the current one is the
            // screen tied to m_ApprovalCode. With no earlier step, or an unlisted code, it returns
            // false.
            bool bRet = false;

            int nNowPoint = ClsExcute.GetNowProcessPoint();

            // 前確認
            if (nNowPoint < 1)
            {
                return bRet;
            }
            // The entry at index nNowPoint - 1 is the step that opened this form. For example, for
            // the Estimate code it must be ProcessNoData.Normal.
            ProcessParameter PreProcPoint = ClsExcute.ProcControlPara[nNowPoint - 1];
            switch (m_ApprovalCode)
            {
                //　見積書承認
                case ApprovalOrder.Estimate:

                    // 普通見積
                    if (PreProcPoint.ProcNo
                       == ProcessNoData.Normal)
                    {
                        bRet = true;
                    }
                    break;
                //　入札見積書承認
                case ApprovalOrder.Tenderest:
                    // 入札見積画面
                    if (PreProcPoint.ProcNo
                       == ProcessNoData.Tender)
                    {
                        bRet = true;
                    }
                    break;
                //　工事予算書承認
                case ApprovalOrder.Construction:
                    // 受注処理
                    if (PreProcPoint.ProcNo
                       == 6)
                    {
                        bRet = true;
                    }
                    break;

                // 手配申請書
                case ApprovalOrder.Purchase:
                    if (PreProcPoint.ProcNo
                      == ProcessNoData.Purchase)
                    {
                        bRet = true;
                    }
                    break;
                // 出勤査定表
                case ApprovalOrder.Attendance:
                    if (PreProcPoint.ProcNo
                      == 6)
                    {
                        bRet = true;
                    }
                    break;
                // 工程表
                case ApprovalOrder.Process:
                    // 工程表
                    if (PreProcPoint.ProcNo
                      == ProcessNoData.Schedule)
                    {
                        bRet = true;
                    }
                    break;
                case ApprovalOrder.ChangeOfCondition:
                    // 条件変更
                    if (PreProcPoint.ProcNo
                      == ProcessNoData.Condition)
                    {
                        bRet = true;
                    }
                    break;
                // 安全衛生
                case ApprovalOrder.Safetyandhealth:
                    if (PreProcPoint.ProcNo == ProcessNoData.SFPPlan)
                    {
                        bRet = true;
                    }
                    break;
                default:
                    break;
            }
            return bRet;
        }

        private void DispbtnTargetData()
        {
            // The loop walks the process history backwards from the step before the current one.
            // If any earlier step has ProcNo 205, the target-data button is hidden; otherwise it
            // keeps its designer visibility.
            int nFromNo = 205;

            for (int i = ClsExcute.GetNowProcessPoint() - 1; i > -1; i--)
            {
                if (ClsExcute.ProcControlPara[i].ProcNo == nFromNo)
                {
                    btnTargetData.Visible = false;
                    return;
                }
            }
        }

        // 積算予算書が存在するかを確認
        private bool ExistEstimateBudget()
        {
            // This returns true only when at least one estimate budget row exists for the
            // construction. A failed query or an exception gives false, which makes the estimate
            // side skip its paired budget work.
            IOEstimateBudget lpEBDB = new IOEstimateBudget();

            try
            {
                StringBuilder strSQL = new StringBuilder();

                strSQL.Append(lpEBDB.CreatePrimarykeyString(m_ConstructionCode));

                List<EstimateBudget> EBList = new List<EstimateBudget>();
                if (!lpEBDB.SelectAction(
                    strSQL.ToString(),
                    ref EBList,
                    true))
                {
                    return false;
                }

                // 無かったらアレ
                if (EBList.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                lpEBDB.close();
                lpEBDB = null;
            }

            return false;
        }

        // 子工事台帳作成済みかを既存の結合工事対象で判定
        private bool CheckLedgerApproval()
        {
            // This is a request precondition for construction-budget approval only. Constructions
            // with TyingFlg Standard or Parent pass. A child needs a ConstructionLink row
            // (FLUCTUATIONCODE = this code) whose linked construction already has a ledger row.
            IOConstructionLink lpCLDB = new IOConstructionLink();
            try
            {
                // 工事予算書承認
                int nBudget = ClsExcute.AppovalList.First(
                    x => x.Value.Equals("工事予算書承認")).Key;

                if (m_ApprovalCode != nBudget)
                {
                    return true;
                }

                // 幹工事の時は、関係なし
                if (m_ConstrBaseRec.TyingFlg == (int)ConstructionBaseInfo.TyingFlgDef.Standard
                    || m_ConstrBaseRec.TyingFlg == (int)ConstructionBaseInfo.TyingFlgDef.Parent)
                {
                    return true;
                }

                // The comma join with the B.CONSTRUCTIONCODE condition returns a row only when a
                // link from this construction points to a construction that already has a ledger
                // row.
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT");
                strSQL.Append(" *");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONLINK A");
                strSQL.Append(", CONSTRUCTIONLEDGER B");
                strSQL.AppendFormat(" WHERE A.FLUCTUATIONCODE = {0}", m_ConstructionCode);
                strSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");

                ArrayList alTemp = new ArrayList();
                if (!lpCLDB.ExecuteReader(strSQL.ToString(), ref alTemp, true))
                {
                    return false;
                }

                if (alTemp.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                lpCLDB.close();
                lpCLDB = null;
            }

            return false;
        }
        #endregion 初期表示


        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="Rec"></param>
        /// <returns>成功：True、失敗：False</returns>
        private bool DataUpdate(ProcessApproval Rec)
        {
            // This writes the petition record Rec. For self-approval it then continues into
            // ApprovalDataUpDate with the approved status and bLoop false, because the caller
            // handles the paired record itself.
            try
            {
                object[] CommonArray = null;

                // パラメータ用データセット
                int nBufferSize = Enum.GetNames(typeof(ClsCommonApproval.MsgObjOrderConstr)).Length;

                // The message array is filled only when OperationConfirmation returns false.
                // Otherwise MakeProcessAppRowData receives null.
                if (!CommonMotions.OperationConfirmation())
                {
                    CommonArray = new object[nBufferSize];
                    CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.ConstructionCode] = m_ConstructionCode;
                    CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.ApprovalCode] = m_ApprovalCode;
                    CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.OrderNo] = m_OrderNo;
                    CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.SeqNo] = Rec.SeqNo;
                    CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.StatusFlg] = Rec.ApprovalStatus;
                    CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.ConstructionName] = m_ConstrBaseDetailRec.DetailString;
                }

                // 申請スケジュールデータ更新
                if (!ClsCommonApproval.MakeProcessAppRowData(
                        Rec,
                        CommonArray
                    ))
                {
                    MessageBox.Show("申請に失敗しました。",
                        "申請エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                // 申請者と承認者が異なる場合はここまで
                if (!m_dispLabelControl[(int)DispHeader.PetitionName].Text
                    .Equals(m_dispLabelControl[(int)DispHeader.ApprovalName].Text))
                {
                    // The comparison uses the displayed names. The approver label is filled only
                    // when the login user appears in the route grid, so a petitioner outside the
                    // route stops here with just the petition written.
                    return true;
                }
                // 承認へ
                if (!ApprovalDataUpDate(ApprovalPersonStat.StatusSyounin, true, false))
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 指定された処理状態で、現在承認者に対して
        /// 承認を行います。
        /// </summary>
        /// <param name="statusCode">処理後の状態番号</param>
        /// <param name="bLoop">積算見積と積算予算の同時処理の有無</param>
        /// <returns></returns>
        public bool ApprovalDataUpDate(int statusCode, bool bInSideFlg = true, bool bLoop = true)
        {
            // Base data and the route are reloaded first, so m_ApprovalList reflects the database
            // rather than whatever the grid currently shows.
            try
            {
                if (!SetBaseInfoData())
                {
                    return false;
                }

                // 承認チェック
                if (!SetFirstApprovalData(statusCode))
                {
                    // The petition row is read into m_PettionData before anything is written, and
                    // the branches below test its status.
                    return false;
                }

                // 承認データを作る
                ProcessApproval appRec = new ProcessApproval();
                // CreateProcessAppData builds the current user's row with the new status.
                // MakeProcessAppRowData writes it, and in this method it always receives a filled
                // message array.
                ClsCommonApproval.CreateProcessAppData(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    statusCode,
                    ref appRec
                    );


                object[] CommonArray = null;

                // パラメータ用データセット
                int nBufferSize = Enum.GetNames(typeof(ClsCommonApproval.MsgObjOrderConstr)).Length;
                CommonArray = new object[nBufferSize];
                CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.ConstructionCode] = m_ConstructionCode;
                CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.ApprovalCode] = m_ApprovalCode;
                CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.OrderNo] = m_OrderNo;
                CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.SeqNo] = appRec.SeqNo;
                CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.StatusFlg] = appRec.ApprovalStatus;
                CommonArray[(int)ClsCommonApproval.MsgObjOrderConstr.ConstructionName] = m_ConstrBaseDetailRec.DetailString;

                // 申請スケジュールデータ更新
                if (!ClsCommonApproval.MakeProcessAppRowData(
                        appRec,
                        CommonArray
                    ))
                {
                    return false;
                }

                // 積算見積と積算予算は同時に処理する
                if (bLoop)
                {
                    // 積算見積書承認
                    int nEstimate = ClsExcute.AppovalList.First(
                        x => x.Value.Equals("積算見積書承認")).Key;
                    // 積算予算書承認
                    int nBudget = ClsExcute.AppovalList.First(
                        x => x.Value.Equals("積算予算書承認")).Key;

                    if (nEstimate
                        == m_ApprovalCode)
                    {
                        // The estimate is paired only when ExistEstimateBudget finds budget rows.
                        // The budget is always paired with its estimate.
                        if (ExistEstimateBudget())
                        {
                            m_ApprovalCode = nBudget;
                            // 積算予算のほうも処理し、積算見積にもどす
                            ApprovalDataUpDate(statusCode, bInSideFlg, false);
                            m_ApprovalCode = nEstimate;
                        }
                    }
                    else if (nBudget
                        == m_ApprovalCode)
                    {
                        // 積算見積のほうも処理し、積算予算にもどす
                        m_ApprovalCode = nEstimate;
                        ApprovalDataUpDate(statusCode, bInSideFlg, false);
                        m_ApprovalCode = nBudget;
                    }
                }


                // While the petition is still open (status 0), a hold or any other non-final
                // status stops here, and the primary status is not touched.
                if (m_PettionData.ApprovalStatus == 0
                    && statusCode != ApprovalPersonStat.StatusSyounin
                    && statusCode != ApprovalPersonStat.StatusHusyounin)
                {
                    return true;
                }


                //　最終承認者か確認し、現在の承認データ一覧の一番下だったら
                //　承認状態をセットする
                if (!ClsCommonApproval.CheckProcessApprovalFinal(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo
                    ))
                {
                    return true;
                }

                // Statuses other than approve and reject are written to the primary record as 0.
                if (!(statusCode == ApprovalPersonStat.StatusSyounin
                    || statusCode == ApprovalPersonStat.StatusHusyounin))
                {
                    statusCode = 0;
                }

                if (!ClsCommonApproval.SetProcessPrimaryRecStatus(
                    m_ConstructionCode, 
                    m_ApprovalCode,
                    m_OrderNo ,
                    statusCode))
                {
                    return false;
                }

                // Follow-up processing runs only for an approval of a petition that was still open
                // when it was read.
                if (m_PettionData.ApprovalStatus == 0
                    && statusCode == ApprovalPersonStat.StatusSyounin)
                {
                    ApprovalNextProcess();
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

            return false;
        }

        private bool CreateApprovalDetailData(IOProcessApprovalDetail AppDetailDB,
            int LinkCode)
        {
            // This adds one link row under this construction, approval code and order, with
            // SerialNo one past the current maximum (for example, a maximum of 3 gives 4). It runs
            // inside the caller's transaction.
            try
            {
                bool varBln = true;

                // 条件文
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(AppDetailDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    0, ""));

                // シリアルナンバー取得
                int nSeqNo = AppDetailDB.MaxSerialNoCount(strSQL.ToString(), false);


                // 最新行データ作成
                ProcessApprovalDetail newRec = new ProcessApprovalDetail();
                {
                    newRec.ConstructionCode = m_ConstructionCode;
                    newRec.ApprovalCode = m_ApprovalCode;
                    newRec.OrderNo = m_OrderNo;
                    newRec.SerialNo = nSeqNo + 1;
                    newRec.LinkCode = LinkCode;
                }

                // 最新行追加
                if (!AppDetailDB.InsertAction(newRec, false))
                {
                    varBln = false;
                }

                return varBln;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

            return false;
        }
        #endregion メソッドの定義

        /// <summary>
        /// 画面各項目初期化
        /// </summary>
        private void InitDispLayout()
        {
            try
            {
                // The period captions come from CommonMotions.GetYearTitle. "度" is removed from
                // the short form that label19 shows after the period number.
                label14.Text = CommonMotions.GetYearTitle(true);
                label19.Text = CommonMotions.GetYearTitle(false).Replace("度", "");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示要素のセット
        /// </summary>
        private void SetDisplayObject()
        {
            // The array length equals the number of DispHeader members, so every member has a slot
            // even before the assignments below.
            int nBufferSize = Enum.GetNames(
                typeof(DispHeader)).Length;
            // 要素数分取得
            m_dispLabelControl = new Control[nBufferSize];
            // 要素をセット
            m_dispLabelControl[Convert.ToInt32(DispHeader.ConstructionCode)] = lblLabel01;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ConstructionName)] = lblLabel02;
            m_dispLabelControl[Convert.ToInt32(DispHeader.SalesName)] = lblLabel03;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ConstractorName)] = lblLabel04;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ApprovalName)] = lblLabel05;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ApprovalStatus)] = lblLabel06;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ApprovalDepartmentName)] = lblLabel07;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ApprovalDisplayString)] = lblLabel08;
            m_dispLabelControl[Convert.ToInt32(DispHeader.PetitionName)] = lblLabel09;
            m_dispLabelControl[Convert.ToInt32(DispHeader.PetitionStatus)] = lblLabel10;
            m_dispLabelControl[Convert.ToInt32(DispHeader.PetitionHopeDates)] = txtHoppesDate;
            m_dispLabelControl[Convert.ToInt32(DispHeader.PetitionDepartmentName)] = lblLabel13;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ApprovalProcess)] = lblLabel12;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ApprovalDate)] = lblLabel14;
            m_dispLabelControl[Convert.ToInt32(DispHeader.EstimateType)] = lblLabel15;
            m_dispLabelControl[Convert.ToInt32(DispHeader.ConstrPeriod)] = lblLabel16;
            m_dispLabelControl[Convert.ToInt32(DispHeader.OrdersName)] = lblLabel17;
        }

        /// <summary>
        /// 表示用コントロールの内容を消去する
        /// </summary>
        private void ClearDisplay()
        {

            try
            {
                // 要素の消去
                foreach (Control DispContent in m_dispLabelControl)
                {
                    // Null slots are skipped, so a DispHeader member without a control does not
                    // stop the clearing.
                    if (CommonMotions.chkObjectIsNull(DispContent))
                    {
                        continue;
                    }
                    DispContent.Text = "";
                }

                // データグリッドの消去
                dgvEntryData.Rows.Clear();

                // ツリーの消去
                tvDispData.Nodes.Clear();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 再申請ボタンの制御
        /// </summary>
        /// <param name="Status">申請データの承認状態</param>
        private void DispRePetitionButton(int Status)
        {
            // This reads the petition row again instead of using Status. A missing row is treated
            // as not yet petitioned, with the login user as petitioner.
            IOProcessApproval ProApDB = new IOProcessApproval();
            try
            {
                StringBuilder strPrimaryKey = new StringBuilder();
                strPrimaryKey.Append(ProApDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    1,""));

                ProcessApproval Rec = new ProcessApproval();
                if (!ProApDB.SelectAction(
                    strPrimaryKey.ToString(),
                    ref Rec,
                    true))
                {
                    Rec.ApprovalStatus = ApprovalPersonStat.StatusMasta;
                    Rec.PersonCode = CommonMotions.LoginUserData.PersonCode;
                }

                // 管理者か申請者以外ははじく
                if (CommonMotions.LoginUserData.PersonCode
                    != CommonDefine.AdminCode)
                {
                    // The administrator and users of SecurityRankList[0] always get the button
                    // layout. Other users get it only when they are the petitioner; everyone else
                    // keeps the designer defaults, with the approval buttons visible, the petition
                    // buttons hidden and the date disabled.
                    if (CommonMotions.LoginUserSecurity.SecRank
                        != CommonDefine.SecurityRankList[0].Key)
                    {
                        if (Rec.PersonCode
                            != CommonMotions.LoginUserData.PersonCode)
                        {
                            return;
                        }
                    }
                }

                DispButtonInput(Rec.ApprovalStatus);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ProApDB.close();
                ProApDB = null;

            }
        }

        /// <summary>
        /// ボタンの制御
        /// </summary>
        /// <param name="ApprovalStatus">申請データの承認状態</param>
        private void DispButtonInput(int ApprovalStatus)
        {
            try
            {
                // Petitioned states (0, 1, approve, reject) hide the petition button, show
                // re-petition and the approval buttons, and lock the date. Purchase requests also
                // show the cancel button beside re-petition. The unprocessed and no-construction
                // states show only the petition button and unlock the date. Any other value
                // changes nothing.
                switch (ApprovalStatus)
                {
                    case 0:     // 申請
                    case 1:     // 保留
                    case ApprovalPersonStat.StatusSyounin:  //承認
                    case ApprovalPersonStat.StatusHusyounin:    // 不承認
                        btnPetition.Visible = false;
                        switch (m_ApprovalCode)
                        {
                            case ApprovalOrder.Purchase:
                                // 再申請かつ申請取消
                                btnRePetition.Visible = true;
                                btnRePetition.Left = s_ButtonPosition[(int)RePetitionSelect.RePetition].X;
                                btnRePetition.Top = s_ButtonPosition[(int)RePetitionSelect.RePetition].Y;

                                btnNotPetition.Visible = true;
                                btnNotPetition.Left = s_ButtonPosition[(int)RePetitionSelect.factoryHusyouninteit].X;
                                btnNotPetition.Top = s_ButtonPosition[(int)RePetitionSelect.factoryHusyouninteit].Y;
                                break;
                            default:
                                btnRePetition.Visible = true;
                                btnRePetition.Left = s_ButtonPosition[(int)RePetitionSelect.factoryHusyouninteit].X;
                                btnRePetition.Top = s_ButtonPosition[(int)RePetitionSelect.factoryHusyouninteit].Y;
                                break;
                        }
                        txtHoppesDate.Enabled = false;
                        btnApproval.Visible = true;
                        btnNotApproval.Visible = true;
                        btnOnHold.Visible = true;
                        break;
                    case ApprovalPersonStat.StatusMasta:    // 未処理
                    case ApprovalPersonStat.StatusNonecom:  // 工事なし
                        btnPetition.Visible = true;
                        btnPetition.Left = s_ButtonPosition[(int)RePetitionSelect.factoryHusyouninteit].X;
                        btnPetition.Top = s_ButtonPosition[(int)RePetitionSelect.factoryHusyouninteit].Y;
                        btnRePetition.Visible = false;
                        btnNotPetition.Visible = false;
                        txtHoppesDate.Enabled = true;
                        btnApproval.Visible = false;
                        btnNotApproval.Visible = false;
                        btnOnHold.Visible = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 担当者以外を使用不可にする
        private void SetConfirmationForm()
        {
            // Users that CheckUserForApprover rejects for this approval code and department see a
            // read-only screen. Panel3, which holds the approval buttons, is hidden and the layout
            // shrinks: at designer sizes the form loses 94 pixels, panel5 becomes 160 + 94 = 254
            // high, and the tree becomes 254 − 40 = 214 high.
            int nDepartment = ClsCommonApproval.GetFromConstrAndAppTheDep(
                m_ConstructionCode,
                m_ApprovalCode,
                m_OrderNo);

            if (ClsCommonApproval.CheckUserForApprover(m_ApprovalCode, nDepartment))
            {
                return;
            }
            // ボタンの非表示
            panel3.Visible = false;

            // フォームサイズ修正
            Size = new Size(Size.Width, Size.Height - panel3.Height);

            panel5.Size = new Size(panel5.Size.Width, panel2.Size.Height + panel4.Size.Height);

            // フォーム内のツリービューの大きさを調整
            tvDispData.Size = new Size(tvDispData.Size.Width, panel5.Size.Height - 40);

        }



        /// <summary>
        /// 工事基本情報をレコード構造体へセットする
        /// </summary>
        /// <returns>成功：True、失敗：False</returns>
        private bool SetBaseInfoData()
        {
            // This loads the base record and the construction-name detail into fields, then
            // rebuilds m_ApprovalList for this approval code and department, falling back to
            // history when the current route is empty. ApprovalDataUpDate calls it again before
            // every write.
            IOConstructionBaseInfo ConstrBaseDB = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail ConstrDetailDB = new IOConstructionBaseInfoDetail();
            IOMApproval appMDB = new IOMApproval();
            try
            {
                StringBuilder strPrimaryKey = new StringBuilder();
                strPrimaryKey.Append(ConstrBaseDB.CreatePrimarykeyString(m_ConstructionCode));

                // 工事基本情報問い合わせ
                if (!ConstrBaseDB.SelectAction(
                    strPrimaryKey.ToString(),
                    ref m_ConstrBaseRec, true))
                {
                    return false;
                }

                strPrimaryKey.Clear();
                strPrimaryKey.Append(ConstrDetailDB.CreatePrimarykeyString(
                    m_ConstructionCode, (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName));

                if (!ConstrDetailDB.SelectAction(
                    strPrimaryKey.ToString(),
                    ref m_ConstrBaseDetailRec, true))
                {
                    return false;
                }

                int nDepCode = ClsCommonApproval.GetFromConstrAndAppTheDep(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo);
                // 承認リスト構造の作成
                // 指定の部門により
                CurrentTerm(appMDB, nDepCode);

                // 承認経路が無い場合
                if (m_ApprovalList.Count < 1)
                {
                    // 履歴確認
                    BeforeThePreviousTerm();
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ConstrBaseDB.close();
                ConstrBaseDB = null;

                ConstrDetailDB.close();
                ConstrDetailDB = null;

                appMDB.close();
                appMDB = null;
            }

            return false;
        }

        /// <summary>
        /// 現在の承認経路の一覧を作る
        /// </summary>
        /// <param name="mAppDB"></param>
        /// <param name="DepCode"></param>
        private void CurrentTerm(IOMApproval mAppDB, int DepCode)
        {
            // This reads the approval master route for this code and department in DisplayOrder,
            // with each approver's name joined in from the person master.
            try
            {
                StringBuilder strSQL = new StringBuilder();

                strSQL.Append("SELECT");
                strSQL.Append(" A.ApprovalCode");
                strSQL.Append(", A.DepartmentCode");
                strSQL.Append(", A.SeqNo");
                strSQL.Append(", A.DisplayOrder");
                strSQL.Append(", A.ApprovalPerson");
                strSQL.Append(", A.ApprovalAuthority");
                strSQL.Append(", DATE_FORMAT(A.EntryDate, '%Y/%m/%d %H:%i:%s')");
                strSQL.Append(", DATE_FORMAT(A.UpdateDate, '%Y/%m/%d %H:%i:%s')");
                strSQL.Append(", B.PersonName");
                strSQL.Append(" FROM ApprovalMaster As A");
                strSQL.Append("      Inner Join personinchargemaster As B");
                strSQL.Append("             On B.PersonCode = A.ApprovalPerson");
                strSQL.AppendFormat(" Where A.ApprovalCode = {0}", m_ApprovalCode);
                strSQL.AppendFormat(" And A.DepartmentCode = {0}", DepCode);
                strSQL.Append(" Order By A.DISPLAYORDER");

                ArrayList alTemp = new ArrayList();
                if (!mAppDB.ExecuteReader(
                    strSQL.ToString(),
                    ref alTemp, true))
                {
                    // A failed query returns before the clear, so m_ApprovalList keeps its earlier
                    // contents.
                    return;
                }
                // 承認リストおよびその構造体を複数人分へ作り込む
                m_ApprovalList.Clear();
                ApprovalMaster BufMAppRec = new ApprovalMaster();
                foreach (Object AppRec in alTemp)
                {
                    // Reader2Struct maps the reader columns into BufMAppRec. Three fields go into
                    // the list, and column 8, the person's name, is read directly from the row.
                    mAppDB.Reader2Struct((Object[])AppRec, ref BufMAppRec);

                    m_ApprovalList.Add(new object[] {
                        BufMAppRec.ApprovalPerson,
                        BufMAppRec.DisplayOrder,
                        BufMAppRec.ApprovalAuthority});

                    m_ApprovalerNameList.Add(
                        CommonMotions.cnvString(
                        ((Object[])AppRec)[8])
                        );
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認履歴から承認者の一覧を作る
        /// </summary>
        private bool BeforeThePreviousTerm()
        {
            // This rebuilds the route from earlier processapproval rows of this construction and
            // approval code with SeqNo above 1 (sequence 1 is the petition). Each row carries the
            // department the person belonged to on the day they acted, and the rows are not
            // limited to the current order number.
            IOProcessApproval AppHisLtDB = new IOProcessApproval();

            try
            {
                StringBuilder strSQL = new StringBuilder();

                strSQL.Append("Select");
                strSQL.Append(" A.PersonCode");
                strSQL.Append(", A.SeqNo");
                strSQL.Append(", B.DepartmentCode");
                strSQL.Append(", C.PersonName");
                strSQL.Append(" From processapproval As A");
                strSQL.Append(" Inner Join personinchargemaster As C");
                strSQL.Append("       On C.PersonCode = A.PersonCode");
                strSQL.Append(" Inner Join chgchargedep As B");
                strSQL.Append("       ON B.PersonCode = A.PersonCode");
                strSQL.Append("       And (DATE(B.StartDate) <= DATE(A.PetitionApprovalDate)");
                strSQL.Append("       And DATE(A.PetitionApprovalDate) <= DATE(B.CompDate))");
                strSQL.Append(" Where");
                strSQL.AppendFormat(" ConstructionCode = {0}", m_ConstructionCode);
                strSQL.AppendFormat(" And A.ApprovalCode = {0}", m_ApprovalCode);
                strSQL.Append(" And A.SeqNo > 1");
                strSQL.Append(" Order By A.SeqNo");

                ArrayList alTemp = new ArrayList();

                if (!AppHisLtDB.ExecuteReader(
                    strSQL.ToString(),
                    ref alTemp, true))
                {
                    return false;
                }

                // The list is cleared only after the query has succeeded.
                m_ApprovalList.Clear();

                // 各値取得しリストに反映
                foreach (Object[] AppRec in alTemp)
                {
                    int nPsCode = CommonMotions.cnvInt(AppRec[0]);
                    int nSeqNo = CommonMotions.cnvInt(AppRec[1]);
                    int nDepCode = CommonMotions.cnvInt(AppRec[2]);
                    string PersonName = CommonMotions.cnvString(AppRec[3]);

                    m_ApprovalList.Add(new object[]
                    {
                        nPsCode, 
                        nSeqNo,
                        nDepCode
                    });

                    m_ApprovalerNameList.Add(
                        PersonName);
                }

                // It returns true even when no history rows exist, leaving m_ApprovalList empty.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                AppHisLtDB.close();
                AppHisLtDB = null;
            }

            return false;
        }

        /// <summary>
        /// 申請データを取得します
        /// </summary>
        /// <param name="statusCode"></param>
        private bool SetFirstApprovalData(int statusCode)
        {
            // For status 0 no row is read: the petition is treated as open, and the caller's
            // branches rely only on ApprovalStatus being 0.
            IOProcessApproval IOLocalDB = new IOProcessApproval();

            try
            {
                if (statusCode == 0)
                {
                    m_PettionData.ApprovalStatus = 0;
                    return true;
                }

                StringBuilder strPrimaryKey = new StringBuilder();
                // Sequence 1 selects the petition row of this construction, approval code and
                // order. If it cannot be read, the caller writes nothing.
                strPrimaryKey.Append(IOLocalDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    1, ""));

                // 申請データ問い合わせ
                if (!IOLocalDB.SelectAction(
                    strPrimaryKey.ToString(),
                    ref m_PettionData, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOLocalDB.close();
                IOLocalDB = null;
            }
            return false;
        }

        /// <summary>
        /// ヘッダ表示
        /// </summary>
        /// <returns></returns>
        private bool SetHeader()
        {
            // This reads the construction-name and orderer-name detail rows, together with the
            // sales and construction person names, in a single query.
            IOConstructionBaseInfoDetail ConstrDetailDB = new IOConstructionBaseInfoDetail();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT B.DETAILSTRING, C.PERSONNAME, D.PERSONNAME, B.DETAILNO");
                strSQL.Append(" FROM CONSTRUCTIONBASEINFO A");
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER C ON C.PERSONCODE = A.SALESPERSONCODE");
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER D ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL B");
                strSQL.AppendFormat(" Where A.ConstructionCode = {0}", m_ConstructionCode);
                strSQL.AppendFormat(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND B.DETAILNO IN ({0}, {1})"
                    ,(int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName
                    ,(int)ConstructionBaseInfoDetail.DataNoDef.OrderersName);
                // DESC order puts the higher DETAILNO first. Row 0 is read as the construction
                // name and row 1 as the orderer name, so both detail rows must exist for the
                // method to reach its true result.
                strSQL.Append("ORDER BY B.DETAILNO DESC");

                ArrayList alTemp = new ArrayList();
                if (!ConstrDetailDB.ExecuteReader(
                    strSQL.ToString(),
                    ref alTemp, true))
                {
                    return false;
                }

                // 画面書き込み
                if (alTemp.Count == 0)
                {
                    return false;
                }

                // BasePeriodYear decides whether the period label shows ConstructionPeriod or
                // ConstructionYear.
                if (CommonMotions.BasePeriodYear())
                {
                    m_dispLabelControl[(int)DispHeader.ConstrPeriod].Text = 
                        string.Format("{0}",
                       m_ConstrBaseRec.ConstructionPeriod);

                }
                else
                {
                    m_dispLabelControl[(int)DispHeader.ConstrPeriod].Text =
                       string.Format("{0}",
                       m_ConstrBaseRec.ConstructionYear);
                }
                Object[] obRecord = (Object[])alTemp[0];
                // ラベルに書き込み
                m_dispLabelControl[(int)DispHeader.ConstructionCode].Text =
                    CommonMotions.cnvStringCodeFromInt(m_ConstructionCode, "-", 8);
                m_dispLabelControl[(int)DispHeader.ConstructionName].Text =
                    CommonMotions.cnvString(obRecord[0]);

                toolTip1.SetToolTip(m_dispLabelControl[(int)DispHeader.ConstructionName],
                    CommonMotions.cnvString(obRecord[0]));

                m_dispLabelControl[(int)DispHeader.SalesName].Text =
                    CommonMotions.cnvString(obRecord[1]);
                m_dispLabelControl[(int)DispHeader.ConstractorName].Text =
                    CommonMotions.cnvString(obRecord[2]);
                // 承認機能
                m_dispLabelControl[(int)DispHeader.ApprovalProcess].Text =
                    ClsExcute.AppovalList[m_ApprovalCode];

                string strName = string.Empty;

                // An estimate type other than the three listed leaves the label empty.
                switch(m_ConstrBaseRec.EstimateType)
                {
                    case (int)ConstructionBaseInfo.EstimateTypeDef.Normal:
                        strName = "通常見積";
                        break;
                    case (int)ConstructionBaseInfo.EstimateTypeDef.Didding:
                        strName = "入札物件";
                        break;
                    case (int)ConstructionBaseInfo.EstimateTypeDef.GetBudget:
                        strName = "予算取り見積";
                        break;
                }

                m_dispLabelControl[(int)DispHeader.EstimateType].Text = strName;

                Object[] Rec = (Object[])alTemp[1];

                // 発注者名
                m_dispLabelControl[(int)DispHeader.OrdersName].Text =
                    CommonMotions.cnvString(Rec[0]);
                toolTip1.SetToolTip(m_dispLabelControl[(int)DispHeader.OrdersName],
                    CommonMotions.cnvString(Rec[0]));

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ConstrDetailDB.close();
                ConstrDetailDB = null;
            }
            return false;
        }
        /// <summary>
        /// 申請者表示
        /// </summary>
        private void SetPetitionData()
        {
            // This fills the petition section from sequence 1 of this approval. With no petition
            // row it shows the login user as the future petitioner, with unprocessed status and
            // today's date as the request date.
            IOProcessApproval IOLocalDB = new IOProcessApproval();

            try
            {
                // 初期値なし
                string strPettionHopedates = String.Empty;
                //　申請者状態の準備
                int nPettionStat = ApprovalPersonStat.StatusMasta;
                string strPersonName = String.Empty;
                string strDepartmentName = String.Empty;
                string strapprovalRequestDate =
                      System.DateTime.Now.ToShortDateString();

                StringBuilder strPrimaryKey = new StringBuilder();
                strPrimaryKey.Append(IOLocalDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    1, ""));

                ProcessApproval Rec = new ProcessApproval();
                // 申請データ問い合わせ
                if (!IOLocalDB.SelectAction(
                    strPrimaryKey.ToString(),
                    ref Rec, true))
                {
                    Rec.PersonCode = CommonMotions.LoginUserData.PersonCode;
                    Rec.ApprovalStatus = ApprovalPersonStat.StatusMasta;
                }



                StringBuilder strSQL = new StringBuilder();
                // The petition conditions come from CreatePrimarykeyString with the "C." prefix
                // and "Where" replaced by "AND", so they become part of the LEFT JOIN. A person
                // with no petition row still returns one row, with status -1.
                strSQL.Append("SELECT IFNULL(C.APPROVALSTATUS, -1),");	    // 0承認状態
                strSQL.Append(" DATE_FORMAT(C.APPROVALLIMITDATES,'%Y/%m/%d'),");// 1希望承認日
                strSQL.Append(" C.INPUTCOMMENT,");  // 2連絡事項
                strSQL.Append(" A.PersonName,");    // 3担当者名
                strSQL.Append(" A.DisplayString,");        // 4役職
                strSQL.Append(" B.DepartmentString,");       // 5部署名
                strSQL.Append(" DATE_FORMAT(C.ENTRYDATE,'%Y/%m/%d')");  // 6申請日
                strSQL.Append(" FROM PERSONINCHARGEMASTER A");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER B ON B.DEPARTMENTCODE = A.DEPARTMENTCODE");
                strSQL.Append(" LEFT JOIN PROCESSAPPROVAL C ON C.PERSONCODE = A.PERSONCODE");
                strSQL.Append(IOLocalDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    1,
                    "C.").Replace("Where", "AND"));
                strSQL.AppendFormat(" WHERE A.PersonCode = {0}", Rec.PersonCode);

                ArrayList alTemp = new ArrayList();
                if (!IOLocalDB.ExecuteReader(
                    strSQL.ToString(),
                    ref alTemp, true))
                {
                    return;
                }


                // Name and department are always taken. Status, desired date and request date
                // replace the defaults only when a petition row was joined (status >= 0).
                Object[] obRecord = (Object[])alTemp[0];
                // 担当者氏名
                strPersonName = CommonMotions.cnvString(obRecord[3]);

                // 部署名
                strDepartmentName = CommonMotions.cnvString(obRecord[5]);

                // とってきた値を代入
                if (CommonMotions.cnvInt(obRecord[0]) >= 0)
                {
                    // 承認状態            
                    nPettionStat = CommonMotions.cnvInt(obRecord[0]);

                    // 希望承認日
                    strPettionHopedates = CommonMotions.cnvString(obRecord[1]);

                    strapprovalRequestDate = CommonMotions.cnvString(obRecord[6]);

                }

                // 申請状態
                m_dispLabelControl[(int)DispHeader.PetitionStatus].Text =
                    CommonDefine.ApprovalStatusString[nPettionStat];
                // ApprovalStatusString and both colour arrays are indexed by the status value, so
                // every status used must lie within their range.
                m_dispLabelControl[(int)DispHeader.PetitionStatus].BackColor =
                    CommonDefine.ApprovalBackStatusColor[nPettionStat];
                m_dispLabelControl[(int)DispHeader.PetitionStatus].ForeColor =
                    CommonDefine.ApprovalForeStatusColor[nPettionStat];
                // 申請者名
                m_dispLabelControl[(int)DispHeader.PetitionName].Text = strPersonName;
                // 希望承認日
                m_dispLabelControl[(int)DispHeader.PetitionHopeDates].Text = strPettionHopedates;
                // 所属部署名
                m_dispLabelControl[(int)DispHeader.PetitionDepartmentName].Text = strDepartmentName;


                // 申請日
                m_dispLabelControl[(int)DispHeader.ApprovalDate].Text = strapprovalRequestDate;

                // 申請者コードを控える
                m_PetitionPerson = Rec.PersonCode;

                // This runs last so the buttons match the petition row. m_PetitionPerson, set
                // above, is later passed to the next process for condition-change approvals.
                DispRePetitionButton(nPettionStat);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOLocalDB.close();
                IOLocalDB = null;
            }
        }

        /// <summary>
        /// 申請データ表示
        /// </summary>
        private bool SetApprovalData()
        {
            // This makes one grid row per route entry in m_ApprovalList order, then pads the grid
            // to at least five rows in finally.
            IOProcessApproval IOLocalDB = new IOProcessApproval();
            try
            {
                // 初期化
                dgvEntryData.Rows.Clear();

                // 承認者が表示行数を超えたら、列幅を調整しておく
                if (m_ApprovalList.Count > 5)
                {
                    // With more than five approvers, the title column narrows from its designer
                    // width of 157 to 140.
                    dgvEntryData.Columns[(int)DspGridCol.DisplayString].Width = 140;
                }

                StringBuilder strSQL = new StringBuilder();
                foreach (object[] AppRec in m_ApprovalList)
                {
                    int nPsCode = CommonMotions.cnvInt(AppRec[(int)ReadAppList.ApprovalPersonCode]);
                    int nSeqNo = CommonMotions.cnvInt(AppRec[(int)ReadAppList.DisplayOrder]);
                    int nDepCode = CommonMotions.cnvInt(AppRec[(int)ReadAppList.LastApproval]);

                    strSQL.Clear();
                    // For each approver the query reads their action row of this approval,
                    // excluding the petition, and their department on the action date from
                    // chgchargedep. When no assignment covers that date, it falls back to the
                    // person's current department.
                    strSQL.Append("SELECT IFNULL(C.APPROVALSTATUS, -1),");	    // 0承認状態
                    strSQL.Append(" DATE_FORMAT(C.PETITIONAPPROVALDATE,'%Y/%m/%d'),");  // 1実行日付
                    strSQL.Append(" C.INPUTCOMMENT,");  // 2連絡事項
                    strSQL.Append(" A.PersonName,");    // 3担当者名
                    strSQL.Append(" A.DisplayString,");        // 4役職
                    strSQL.Append(" B.DepartmentString");       // 5部署名
                    strSQL.Append(" FROM PERSONINCHARGEMASTER A");
                    strSQL.Append(" LEFT JOIN PROCESSAPPROVAL C");
                    strSQL.Append("       ON C.PERSONCODE = A.PERSONCODE");
                    strSQL.AppendFormat(" AND C.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                    strSQL.AppendFormat(" And C.APPROVALCODE = {0}", m_ApprovalCode);
                    strSQL.AppendFormat(" And C.ORDERNO = {0}", m_OrderNo);
                    strSQL.Append("       And C.SEQNO != 1");
                    strSQL.Append(" LEFT JOIN chgchargedep AS F");
                    strSQL.Append("      ON F.PersonCode = A.PersonCode");
                    strSQL.Append("      AND (DATE(F.StartDate) <= DATE(C.PetitionApprovalDate)");
                    strSQL.Append("      AND DATE(C.PetitionApprovalDate) <= DATE(F.CompDate))");
                    strSQL.Append(" LEFT JOIN DEPARTMENTMASTER B ON B.DEPARTMENTCODE = ifnull(F.DEPARTMENTCODE, A.DEPARTMENTCODE)");
                    strSQL.Append(" WHERE");
                    strSQL.AppendFormat(" A.PersonCode = {0}", nPsCode);

                    ArrayList alTemp = new ArrayList();
                    if (!IOLocalDB.ExecuteReader(
                        strSQL.ToString(),
                        ref alTemp, true))
                    {
                        return false;
                    }

                    // These defaults mean "no action yet". They are replaced only when the joined
                    // status is zero or more.
                    int nStat = ApprovalPersonStat.StatusMasta;
                    string strdate = "未処理";

                    // The query selects one person by code, so row 0 is that person. An approver
                    // missing from the person master leaves alTemp empty and makes the method fail
                    // through the catch.
                    Object[] obRecord = (Object[])alTemp[0];

                    string strPersonName = CommonMotions.cnvString(obRecord[3]);
                    string strPositionString = CommonMotions.cnvString(obRecord[4]);
                    string strDepartmentName = CommonMotions.cnvString(obRecord[5]);

                    // とってきた値を格納
                    if (CommonMotions.cnvInt(obRecord[0]) >= 0)
                    {
                        // 承認状態            
                        nStat = CommonMotions.cnvInt(obRecord[0]);

                        strdate = CommonMotions.cnvString(obRecord[1]);
                    }

                    // 新規行作成
                    int nRowNo = dgvEntryData.Rows.Add();
                    // 承認状態をデータグリッドビューに格納
                    DataGridViewRow SetRow = dgvEntryData.Rows[nRowNo];

                    SetRow.Cells[(int)DspGridCol.ApprovalPersonCode].Value = nPsCode;
                    SetRow.Cells[(int)DspGridCol.LineCount].Value = nSeqNo;
                    // 承認者名称
                    SetRow.Cells[(int)DspGridCol.ApprovalName].Value = strPersonName;
                    // 承認状態
                    SetRow.Cells[(int)DspGridCol.ApprovalStatus].Value =
                        CommonDefine.ApprovalStatusString[nStat];
                    // 承認実行日付
                    SetRow.Cells[(int)DspGridCol.ApprovalExecuteDate].Value = strdate;
                    // 承認者所属名称
                    SetRow.Cells[(int)DspGridCol.DepartmentName].Value = strDepartmentName;
                    // 承認者役職名称
                    SetRow.Cells[(int)DspGridCol.DisplayString].Value = strPositionString;
                    SetRow.Cells[(int)DspGridCol.ApprovalStatus].Style.BackColor =
                        CommonDefine.ApprovalBackStatusColor[nStat];
                    SetRow.Cells[(int)DspGridCol.ApprovalStatus].Style.ForeColor =
                        CommonDefine.ApprovalForeStatusColor[nStat];

                    // 最終承認者
                    SetRow.Cells[(int)DspGridCol.LastApproval].Value = nDepCode;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return false;

            }
            finally
            {
                IOLocalDB.close();
                IOLocalDB = null;

                // データグリッドビューに空の行を作る
                if (5 - dgvEntryData.RowCount > 0)
                {
                    dgvEntryData.Rows.Add(
                        5 - dgvEntryData.RowCount);
                }
            }


        }

        /// <summary>
        /// 承認情報表示
        /// </summary>
        private bool SetCurrentApproval()
        {
            IOMDepartment IOLDPDB = new IOMDepartment();
            IOProcessApproval IOLocalDB = new IOProcessApproval();
            try
            {
                // This looks for the login user in the grid. A user not in the route leaves the
                // approver section empty, and the method still counts as a success.
                bool bApprover = false;
                // 自分の承認権限があるかを探す
                foreach (DataGridViewRow GridRecord in dgvEntryData.Rows)
                {
                    // 空白ではなく？
                    if (!CommonMotions.chkCellBlank(GridRecord.Cells[(int)DspGridCol.ApprovalPersonCode].Value)
                        // 承認権限があればフラグを立ててそこで脱出する
                        && CommonMotions.cnvInt(GridRecord.Cells[(int)DspGridCol.ApprovalPersonCode].Value)
                        == CommonMotions.LoginUserData.PersonCode)
                    {
                        bApprover = true;
                        break;
                    }
                }

                // 承認権限がなければおしまい
                if (!bApprover)
                {
                    return true;
                }

                // 権限があれば所属部局を探して表示する
                DepartmentMaster DepMRec = new DepartmentMaster();
                string strPrimaryKey = IOLDPDB.CreatePrimarykeyString(
                    CommonMotions.LoginUserData.DepartmentCode);
                // A department row that cannot be read leaves the department label empty.
                IOLDPDB.SelectAction(strPrimaryKey, ref DepMRec, true);

                string strReOpinion = "未　定";

                StringBuilder strSQL = new StringBuilder();

                strSQL.Append(IOLocalDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo, -1, ""));

                // 申請データを除いた自分の承認データ
                strSQL.AppendFormat(" And SeqNo != 1 And PersonCode = {0}",
                    CommonMotions.LoginUserData.PersonCode);

                ProcessApproval acRec = new ProcessApproval();
                // 過去に承認をおこなったことがあるか確認
                if (IOLocalDB.SelectAction(strSQL.ToString(), ref acRec, true))
                {
                    strReOpinion = CommonDefine.ApprovalStatusString[acRec.ApprovalStatus];
                }

                //　担当者表示
                m_dispLabelControl[(int)DispHeader.ApprovalName].Text =
                    CommonMotions.LoginUserData.PersonName;
                //　部署表示
                m_dispLabelControl[(int)DispHeader.ApprovalDepartmentName].Text =
                     DepMRec.DepartmentString;

                //　肩書表示
                string strDisplayString = string.Empty;
                // Titles longer than seven characters are cut; a ten-character title shows its
                // first seven.
                if (CommonMotions.LoginUserData.DisplayString.Length
                    > 7)
                {
                    strDisplayString = CommonMotions.LoginUserData.DisplayString.Substring(
                        0, 7);
                }
                else
                {
                    strDisplayString = CommonMotions.LoginUserData.DisplayString;
                }

                m_dispLabelControl[(int)DispHeader.ApprovalDisplayString].Text = strDisplayString;


                //　現在承認者の承認状態を表示
                m_dispLabelControl[(int)DispHeader.ApprovalStatus].Text = strReOpinion;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOLocalDB.close();
                IOLocalDB = null;

                IOLDPDB.close();
                IOLDPDB = null;
            }
            return false;
        }

        /// <summary>
        /// 画面入力項目チェック
        /// </summary>
        /// <returns>エラー検知</returns>
        private bool DispFeildCheck()
        {
            // Only the desired approval date is checked. The action handlers call this just before
            // their confirmation question.
            bool bRet = true;

            bool bVarBln = true;

            try
            {
                // 単項目チェック
                bVarBln = CommonMotions.DispFieldDateCheck(m_dispLabelControl[(int)DispHeader.PetitionHopeDates], true);
                bRet &= bVarBln;
                if (!bRet)
                {
                    MessageBox.Show("入力値にエラーがあります、確認してください。",
                        "データ確認",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    return false;
                }

                return bRet;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 申請時に対となる申請を行います
        /// </summary>
        private void PetitionRequestEstimate(ref ProcessApproval Rec)
        {
            // The current code is saved here and restored in finally on every path, including the
            // early returns.
            int CurApprovalCode = m_ApprovalCode;
            try
            {
                // 積算見積書承認
                int nEstimate = ClsExcute.AppovalList.First(
                    x => x.Value.Equals("積算見積書承認")).Key;
                // 積算予算書承認
                int nBudget = ClsExcute.AppovalList.First(
                    x => x.Value.Equals("積算予算書承認")).Key;

                // フラグメント初期化
                int nFrag = -1;

                //　見積書関係
                if (Rec.ApprovalCode == nEstimate)
                {
                    // An estimate is paired with a budget only when budget rows exist. A budget is
                    // always paired with its estimate, and other codes return at once.
                    if (!ExistEstimateBudget())
                    {
                        return;
                    }
                    m_ApprovalCode = nBudget;
                    nFrag = nBudget;
                }
                //　予算書関係
                else if (Rec.ApprovalCode == nBudget)
                {
                    m_ApprovalCode = nEstimate;
                    nFrag = nEstimate;
                }
                else
                {
                    return;
                }

                // 申請手順を記録する
                ClsCommonApproval.CreateProcessAppData(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    0, ref Rec
                    );

                Rec.ApprovalLimitDates = CommonMotions.cnvDate(m_dispLabelControl[(int)DispHeader.PetitionHopeDates].Text);

                if (!DataUpdate(Rec))
                {
                    return;
                }

                // コメントもひっつける
                EntryComment(nFrag);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                m_ApprovalCode = CurApprovalCode;
            }
        }

        /// <summary>
        /// 再申請処理
        /// </summary>
        /// <param name="pAppDB"></param>
        /// <param name="CurApprovalCode"></param>
        /// <param name="dtPetitionDate"></param>
        /// <returns></returns>
        private bool RePetitionExec(IOProcessApproval pAppDB,
            int CurApprovalCode, DateTime dtPetitionDate)
        {
            // This removes approval rows of other people (SeqNo above 1 and not the login user)
            // for the given code, resets the petition row (sequence 1) to status 0 and writes the
            // new date. It runs on the caller's transaction.
            try
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("DELETE FROM ProcessApproval");
                strSQL.Append(pAppDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    CurApprovalCode,
                    m_OrderNo,
                    -1, ""));

                // 対象以外は抜く
                strSQL.AppendFormat(
                    " AND (SeqNo > 1 And PersonCode != {0})",
                    CommonMotions.LoginUserData.PersonCode);
                pAppDB.ExecuteNonQuery(strSQL.ToString(), false);

                // 承認状態の初期化
                if (!pAppDB.UpdateFeild(m_ConstructionCode, (int)IOProcessApproval.ColumnName.ApprovalStatus, (Object)0, false,
                        CurApprovalCode, m_OrderNo, 1))
                {
                    MessageBox.Show("再申請データリセットに失敗しました。", "再申請エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // 申請年月日の書き込み
                if (!pAppDB.UpdateFeild(m_ConstructionCode, (int)IOProcessApproval.ColumnName.PetitionApprovalDate, dtPetitionDate, false,
                        CurApprovalCode, m_OrderNo, 1))
                {
                    MessageBox.Show("再申請データリセットに失敗しました。", "再申請エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 積算見積と積算予算の対となる申請も再申請する
        /// </summary>
        /// <param name="pAppDB"></param>
        /// <param name="CurApprovalCode"></param>
        /// <param name="dtPetitionDate"></param>
        /// <returns></returns>
        private bool RePetitionRequestEstimate(IOProcessApproval pAppDB,
            int CurApprovalCode, DateTime dtPetitionDate)
        {
            // The pairing rule is the same as in PetitionRequestEstimate. Codes outside the pair,
            // and an estimate without budget rows, succeed with no work.
            try
            {
                // 積算見積書承認
                int nEstimate = ClsExcute.AppovalList.First(
                    x => x.Value.Equals("積算見積書承認")).Key;
                // 積算予算書承認
                int nBudget = ClsExcute.AppovalList.First(
                    x => x.Value.Equals("積算予算書承認")).Key;

                // 承認コードとの見合い
                int nConsApp = -1;
                // 見積書承認
                if (CurApprovalCode == nEstimate)
                {
                    // 積算予算が無ければ対象外
                    if (!ExistEstimateBudget())
                    {
                        return true;
                    }

                    nConsApp = nBudget;
                }
                else if (CurApprovalCode == nBudget)
                {

                    nConsApp = nEstimate;
                }
                else
                {
                    return true;
                }

                if (!RePetitionExec(pAppDB, nConsApp, dtPetitionDate))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }


            return false;
        }

        /// <summary>
        /// 次へのプロセスを起動指示するレコードを作る
        /// </summary>
        private void DispTargetData()
        {
            // This maps the approval code to a process number, moves to that process with
            // ClsExcute.NextProcess, and pushes construction, approval code and order number as
            // its first three int parameters. An unmapped code (0) queues nothing.
            try
            {
                int nTargetProcNo = 0;

                switch (m_ApprovalCode)
                {
                    // 見積承認
                    case ApprovalOrder.Estimate:
                        nTargetProcNo = ProcessNoData.Normal;
                        break;
                    // 入札見積承認
                    case ApprovalOrder.Tenderest:
                        nTargetProcNo = ProcessNoData.Tender;
                        break;
                    // 工事予算書承認
                    case ApprovalOrder.Construction:
                        nTargetProcNo = 6;
                        break;
                    // 手配申請書
                    case ApprovalOrder.Purchase:
                        nTargetProcNo = ProcessNoData.Purchase;
                        break;
                    // 出勤査定表
                    case ApprovalOrder.Attendance:
                        nTargetProcNo = 31;
                        break;
                    // 工程表承認
                    case ApprovalOrder.Process:
                        nTargetProcNo = ProcessNoData.Schedule;
                        break;
                    //　条件変更申請
                    case ApprovalOrder.ChangeOfCondition:
                        nTargetProcNo = ProcessNoData.Condition;
                        break;
                    // 安全衛生指導計画書
                    case ApprovalOrder.Safetyandhealth:
                        nTargetProcNo = ProcessNoData.SFPPlan;
                        break;
                    default:
                        break;
                }

                if (nTargetProcNo == 0)
                {
                    return;
                }

                // nTargetProcNoから指定番号へ移動
                int NowPoint = ClsExcute.NextProcess(nTargetProcNo);

                // 共通用パラメータセット
                ClsExcute.ProcControlPara[NowPoint].IntExecParameter.Add(m_ConstructionCode);
                ClsExcute.ProcControlPara[NowPoint].IntExecParameter.Add(m_ApprovalCode);
                ClsExcute.ProcControlPara[NowPoint].IntExecParameter.Add(m_OrderNo);

                // Some types add more parameters: a true flag for purchase and attendance, and for
                // condition changes the petitioner's code followed by a true flag.
                switch (m_ApprovalCode)
                {
                    // 手配申請書
                    case ApprovalOrder.Purchase:
                        ClsExcute.ProcControlPara[NowPoint].BoolExecParameter.Add(true);
                        SetPurchaseData(NowPoint);
                        break;
                    case ApprovalOrder.Attendance:
                        ClsExcute.ProcControlPara[NowPoint].BoolExecParameter.Add(true);
                        break;
                    case ApprovalOrder.ChangeOfCondition:
                        ClsExcute.ProcControlPara[NowPoint].IntExecParameter.Add(m_PetitionPerson);
                        // 申請データ承認状態へセット（再申請対応）
                        ClsExcute.ProcControlPara[NowPoint].BoolExecParameter.Add(true);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// データ渡し実行用データセット
        /// </summary>
        /// <param name="NowPoint">プロセス処理番号</param>
        private void SetPurchaseData(int NowPoint)
        {
            // Each purchase order sequence number becomes one 14-element array in the layout the
            // next process reads. The construction code sits at positions 0 and 6,
            // PurchaseOrderEdit.Print at 7, the sequence number at 10, the order number at 12 and
            // the current time at 13.
            try
            {
                ArrayList alTemp = new ArrayList();

                for (int i = 0; i < m_PurchaseOrderSeqNo.Count; i++)
                {
                    alTemp.Add(
                        // selCondition
                        (object)new object[] {
                        m_ConstructionCode,
                        "",
                        "",
                        0,
                        "",
                        0,
                        m_ConstructionCode,
                        (int)PurchaseOrderEdit.Print,
                        "",
                        0,
                        m_PurchaseOrderSeqNo[i],
                        0,
                        m_OrderNo,
                        DateTime.Now
                    });
                }

                // Earlier ArrayParameter contents are replaced only when at least one array was
                // built.
                if (alTemp.Count > 0)
                {
                    ClsExcute.ProcControlPara[NowPoint].ArrayParameter.Clear();
                    ClsExcute.ProcControlPara[NowPoint].ArrayParameter.Add(alTemp);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 前の承認が下りているか確認
        private bool ChkApprovalOrder()
        {
            // A message set in any branch below is shown in finally, so a refusal returns false
            // and the user sees why.
            string strErrMsg = string.Empty;
            try
            {
                DataGridViewEX eDgv = dgvEntryData;
                // The first grid row whose person code matches the login user is the user's place
                // in the route.
                var ResultRow =
                    from DataGridViewRow rows in eDgv.Rows
                    where CommonMotions.cnvInt(rows.Cells[(int)DspGridCol.ApprovalPersonCode].Value) == CommonMotions.LoginUserData.PersonCode
                    select rows;

                DataGridViewRow ResRow = ResultRow.FirstOrDefault();
                if (ResRow == null)
                {
                    strErrMsg = "承認者ではありません。";
                    return false;
                }


                int nCount = ResRow.Index;

                // ここが一番下だと
                if (eDgv.RowCount <= nCount)
                {
                    return false;
                }

                // 最終承認者なら問答無用
                if (CommonMotions.cnvInt(ResRow.Cells[(int)DspGridCol.LastApproval].Value) == 1)
                {
                    return true;
                }

                // 一個下は承認者リストの終端でした
                if (eDgv.RowCount - 1 == nCount)
                {
                    return true;
                }

                // 一個下は空行でした
                if (CommonMotions.cnvInt(eDgv.Rows[nCount + 1].Cells[(int)DspGridCol.ApprovalPersonCode].Value) == 0)
                {
                    return true;
                }

                // Rows are in route order, and the approver in the next row must already show the
                // approved text. For example, with route A, B, C, user B is refused until C's row
                // reads approved, while C, with only padding after it, may act at once.
                string strReqiest = CommonDefine.ApprovalStatusString[ApprovalPersonStat.StatusSyounin];

                // 一個下のセルは承認状態になっていますか？
                if (!CommonMotions.cnvString(eDgv.Rows[nCount + 1].Cells[(int)DspGridCol.ApprovalStatus].Value).Equals(strReqiest))
                {
                    strErrMsg = "１つ前の承認が確定していません。";

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                if (strErrMsg.Length > 0)
                {
                    MessageBox.Show(strErrMsg, "承認順番エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            return false;
        }

        //　承認状態をチェック
        private bool CheckUserAppStat()
        {
            // This refuses a user missing from the grid without a message, and a user whose first
            // row already shows the approved text with an error box.
            try
            {
                DataGridViewEX eDgv = dgvEntryData;

                int nPresonCode = (int)DspGridCol.ApprovalPersonCode;
                var ResultRow =
                    from DataGridViewRow rows in eDgv.Rows
                    where CommonMotions.cnvInt(rows.Cells[nPresonCode].Value) == CommonMotions.LoginUserData.PersonCode
                    select rows;

                if (ResultRow.Count() < 1)
                {
                    return false;
                }

                // 一個のはずなのでForeach不要
                DataGridViewRow[] DsRow = ResultRow.ToArray();

                //　承認状態が承認済みか確認する
                // This reads the displayed status text of the user's first row, the same way
                // ChkApprovalOrder does.
                string strMsg = CommonMotions.cnvString(DsRow[0].Cells[(int)DspGridCol.ApprovalStatus].Value);

                int nAppStatus = ApprovalPersonStat.StatusSyounin;
                string strReqiest = CommonDefine.ApprovalStatusString[nAppStatus];
                if (strMsg == strReqiest)
                {
                    MessageBox.Show("既に承認されています。", "承認エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }


            return false;
        }

        /// <summary>
        /// 1人承認の時は申請をしていないので
        /// 申請してから承認を行います。
        /// </summary>
        private bool OneOpePetitionApproval()
        {
            // This uses today as the desired date, then petitions, petitions the pair, links
            // purchase orders and runs ApprovalNextProcess in sequence, without checking approval
            // state.
            try
            {
                // 一つ目の承認の場合は申請も兼ねてしまおう
                m_dispLabelControl[(int)DispHeader.PetitionHopeDates].Text = DateTime.Today.Date.ToShortDateString();

                // 申請データを作る
                ProcessApproval appRec = new ProcessApproval();
                ClsCommonApproval.CreateProcessAppData(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    0, ref appRec
                    );

                appRec.ApprovalLimitDates = CommonMotions.cnvDate(m_dispLabelControl[(int)DispHeader.PetitionHopeDates].Text);

                // 申請処理
                if (!DataUpdate(appRec))
                {
                    return false;
                }

                // 対となる申請を行う
                PetitionRequestEstimate(ref appRec);

                // 手配申請の場合
                if (m_ApprovalCode == ApprovalOrder.Purchase)
                {
                    CreatePurchaseOrderLink();
                }

                // 次の処理へ
                ApprovalNextProcess();

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            return false;
        }

        //　申請担当者が正しいかを確認
        private bool CheckEstimatePettion()
        {
            // Only estimates and tender estimates are checked. The petition passes for the sales
            // person, the sub sales person, or anyone in either sales department; any other user,
            // or an exception, gives false and a warning.
            try
            {
                // 見積書・入札見積書のみチェック
                if (m_ApprovalCode != ApprovalOrder.Estimate &&
                    m_ApprovalCode != ApprovalOrder.Tenderest)
                {
                    return true;
                }

                // 営業
                if (m_ConstrBaseRec.SalesPersonCode
                    == CommonMotions.LoginUserData.PersonCode)
                {
                    return true;
                }

                // サブ営業
                if (m_ConstrBaseRec.SalesSubPersonCode
                    == CommonMotions.LoginUserData.PersonCode)
                {
                    return true;
                }

                // 営業部署
                if (m_ConstrBaseRec.SalesDepCode
                    == CommonMotions.LoginUserData.DepartmentCode
                    || m_ConstrBaseRec.SalesSubDepCode
                    == CommonMotions.LoginUserData.DepartmentCode)
                {
                    // OK
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

            return false;
        }

        /// <summary>
        ///  申請を取り消された後の制御をここにまとめる
        /// </summary>
        private bool NotPetitionAfter()
        {
            // Only purchase requests need clean-up after cancellation: their purchase-order link
            // rows are removed.
            try
            {
                switch (m_ApprovalCode)
                {
                    case ApprovalOrder.Purchase:
                        RemoveApprovalLinkDetail();
                        break;
                    default:
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            return false;
        }

        /// <summary>
        /// コメントを画面に表示する
        /// </summary>
        private void DispTreeViewComment()
        {
            // Estimates and tender estimates read their comments from both approval codes
            // together. Other codes read only their own.
            try
            {
                // ツリービューの初期化
                tvDispData.Nodes.Clear();

                List<ProcessApprovalComment> CommentList =
                    new List<ProcessApprovalComment>();
                switch (m_ApprovalCode)
                {
                    // 見積書
                    case ApprovalOrder.Estimate:
                    // 入札見積書
                    case ApprovalOrder.Tenderest:
                        GetEstimateComment(ref CommentList);
                        break;
                    default:
                        GetNormalComment(ref CommentList);
                        break;
                }

                TreeNode TNRoot = null;
                // A row with ParentNo 0 starts a new root node. Other rows go to
                // GetDataListRecursive, which consumes the following rows by advancing i and
                // leaves it on the last row it used.
                for (int i = 0; i < CommentList.Count; i++)
                {

                    // 親データなし
                    if (CommentList[i].ParentNo == 0)
                    {
                        TNRoot = tvDispData.Nodes.Add(CommonMotions.StringBuiltInReturn(
                            CommentList[i].ApproValComment, s_CommentToolTipLength));

                    }
                    else
                    {
                        GetDataListRecursive(TNRoot, CommentList,
                            CommentList[i].ParentNo, ref i);
                    }

                    // A root is expanded once it has children, so replies are visible without
                    // clicking.
                    if (TNRoot != null && TNRoot.GetNodeCount(true) != 0)
                    {
                        TNRoot.Expand();
                    }
                }

                if (tvDispData.TopNode != null &&
                    tvDispData.TopNode.GetNodeCount(true) != 0)
                {
                    tvDispData.TopNode.Expand();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 普段のやりかた
        private void GetNormalComment(ref List<ProcessApprovalComment> CommentList)
        {
            // There is no catch here, so exceptions propagate to DispTreeViewComment's catch.
            IOProcessApprovalComment PACommentDB =
                new IOProcessApprovalComment();

            try
            {
                StringBuilder strPrimaryKey = new StringBuilder();
                strPrimaryKey.Append(PACommentDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    0,
                    0,
                    ""));

                PACommentDB.SelectAction(strPrimaryKey.ToString(), ref CommentList, true);
            }
            finally
            {
                PACommentDB.close();
                PACommentDB = null;
            }
        }

        // 見積書のみ見積と入札見積の両方から取得
        private void GetEstimateComment(ref List<ProcessApprovalComment> CommentList)
        {
            IOProcessApprovalComment PACommentDB =
                new IOProcessApprovalComment();
            try
            {
                // The subquery keeps, for each construction, order and CommentNo, only the rows
                // that have no later UpdateDate under any approval code. The outer filter then
                // limits the result to the two estimate codes, and Group by leaves one row per
                // CommentNo.
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("Select * From");
                strSQL.Append(" (SELECT *");
                strSQL.Append(" FROM processapprovalcomment AS m");
                strSQL.Append(" WHERE NOT EXISTS(");
                strSQL.Append("           SELECT 1 FROM processapprovalcomment AS s");
                strSQL.Append("                    WHERE m.ConstructionCode = s.ConstructionCode");
                strSQL.Append("                    And m.OrderNo = s.OrderNo");
                strSQL.Append("                    And m.CommentNo = s.CommentNo");
                strSQL.Append("                    AND m.UpdateDate < s.UpdateDate)");
                strSQL.Append(") As ComData");
                strSQL.AppendFormat(" Where ComData.ConstructionCode = {0}", m_ConstructionCode);
                strSQL.AppendFormat(" And ApprovalCode In ({0}, {1})"
                    , ApprovalOrder.Estimate, ApprovalOrder.Tenderest);
                strSQL.AppendFormat(" And OrderNo = {0}", m_OrderNo);
                strSQL.Append(" Group by");
                strSQL.Append(" ComData.ConstructionCode");
                strSQL.Append(", ComData.OrderNo");
                strSQL.Append(", ComData.CommentNo");

                ArrayList alTemp = new ArrayList();

                if (!PACommentDB.ExecuteReader(
                    strSQL.ToString(),
                    ref alTemp, true))
                {
                    return;
                }

                foreach (Object[] AppRec in alTemp)
                {
                    ProcessApprovalComment CommRec =
                        new ProcessApprovalComment();

                    PACommentDB.Reader2Struct(
                        AppRec, ref CommRec);

                    CommentList.Add(CommRec);
                }

            }
            finally
            {
                PACommentDB.close();
                PACommentDB = null;
            }
        }

        /// <summary>
        /// コメント一覧を取得
        /// </summary>
        private void GetDataListRecursive(TreeNode treeNode,
            List<ProcessApprovalComment> DataList,
            int ParentCode, ref int DataIndex)
        {
            // The loop rebuilds nesting from rows in preorder numbering. For rows 1/0, 2/1, 3/2,
            // 4/0 (CommentNo/ParentNo): row 2 is added under node 1; row 3 has a higher ParentNo,
            // so it recurses under node 2; row 4 has ParentNo 0, which is lower than the level's
            // code, so each level steps back until DispTreeViewComment makes it a new root.
            try
            {
                TreeNode TNRoot = null;

                while (DataIndex < DataList.Count)
                {
                    if (DataList[DataIndex].ParentNo == ParentCode)
                    {

                        TNRoot = treeNode.Nodes.Add(CommonMotions.StringBuiltInReturn(
                            DataList[DataIndex].ApproValComment, s_CommentToolTipLength));
                    }

                    else if (DataList[DataIndex].ParentNo < ParentCode)
                    {

                        // Decrementing cancels the caller's following increment, so the caller
                        // sees this same row again at its own level.
                        DataIndex--;
                        break;
                    }
                    else
                    {
                        // A ParentNo higher than this level's code is taken as a child of the node
                        // added last at this level, TNRoot.
                        GetDataListRecursive(TNRoot, DataList, DataList[DataIndex].ParentNo, ref DataIndex);
                    }


                    if (TNRoot != null && TNRoot.GetNodeCount(true) != 0)
                    {
                        TNRoot.Expand();
                    }

                    DataIndex++;
                }

                if (treeNode != null &&
                    treeNode.GetNodeCount(true) != 0)
                {
                    treeNode.Expand();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// ツリービューに新規コメントを入力する
        /// </summary>
        /// <param name="bNewComment"></param>
        private void CreateTreeViewComment(bool bNewComment = true)
        {
            // The input form is disposed in finally on every path.
            FrmInputComment subForm = new FrmInputComment();
            try
            {
                TreeNode Node = tvDispData.SelectedNode;

                if ((!bNewComment) && Node == null)
                {
                    MessageBox.Show("返信対象コメントが選択されていません。",
                        "選択エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // EditFlag 0 opens the input form with no existing text.
                subForm.EditFlag = 0;
                subForm.ShowDialog();

                // キャンセル時は終了
                if (subForm.EndButton == DialogResult.No)
                {
                    return;
                }

                string strComment = String.Empty;

                // 編集フォームからコメントを取得
                strComment = string.Format("{0}月{1}日－{2}－{3}",
                    DateTime.Today.Month.ToString("00"),
                    DateTime.Today.Day.ToString("00"),
                    CommonMotions.LoginUserData.PersonName,
                    subForm.CommentString);

                // A new comment becomes a root node; a reply goes under the selected node.
                if (bNewComment)
                {
                    tvDispData.Nodes.Add(CommonMotions.StringBuiltInReturn(strComment, s_CommentToolTipLength));
                    tvDispData.TopNode.Expand();
                }
                else
                {
                    Node.Nodes.Add(CommonMotions.StringBuiltInReturn(strComment, s_CommentToolTipLength));
                    tvDispData.SelectedNode.Expand();
                }

                // コメントを登録プロシージャへ引き渡す
                if (!EntryComment(m_ApprovalCode))
                {
                    return;
                }

                CommonMotions.EntryEndMessage("コメントデータ");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                subForm.Dispose();
                subForm = null;
            }

        }

        /// <summary>
        /// ツリービューから編集対象コメントを編集する
        /// </summary>
        private void EditTreeViewComment()
        {
            FrmInputComment subForm = new FrmInputComment();
            try
            {
                //　選択オブジェクトを取得
                TreeNode Node = tvDispData.SelectedNode;

                if (Node == null)
                {
                    MessageBox.Show("編集対象コメントが選択されていません。",
                        "選択エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // コメントのみを編集フォームへ渡す
                string strComment = Node.Text;
                // 日付と氏名を切捨て
                for (int i = 0; i < 2; i++)
                {
                    strComment = strComment.Substring(
                        strComment.IndexOf("－") + 1);
                }

                // 自分以外によるコメントの場合は編集を禁止する
                if (!CutOffPersonName().Equals(CommonMotions.LoginUserData.PersonName))
                {
                    subForm.LockFlag = 1;
                }
                subForm.EditFlag = 1;
                subForm.CommentString = strComment.Replace("\r\n", "");
                subForm.ShowDialog();

                if (subForm.EndButton == DialogResult.No)
                {
                    return;
                }

                // Clearing the text deletes the node and all its replies, after a confirmation.
                if (subForm.CommentString.Length == 0)
                {
                    if (MessageBox.Show("対象のコメントを削除します。\n" +
                        "よろしいでしょうか？", "削除確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information)
                        == DialogResult.Cancel)
                    {
                        return;
                    }

                    Node.Remove();
                }
                else
                {
                    // コメントを編集
                    string strNewComment = string.Format("{0}月{1}日－{2}－{3}",
                    DateTime.Today.Month.ToString("00"),
                    DateTime.Today.Day.ToString("00"),
                    CommonMotions.LoginUserData.PersonName,
                    subForm.CommentString);

                    // The edited node is stamped with today's date and the current user's name.
                    Node.Text = strNewComment;
                }

                // コメントを登録プロシージャへ引き渡す
                if (!EntryComment(m_ApprovalCode))
                {
                    return;
                }

                CommonMotions.EntryEndMessage("コメントデータ");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                subForm.Dispose();
                subForm = null;
            }

        }

        /// <summary>
        /// ツリービューから対象コメントを削除する
        /// </summary>
        private void RemoveTreeViewComment()
        {
            // TreeNode.Remove also takes the node's replies, and the rewrite then drops them from
            // storage.
            try
            {
                TreeNode Node = null;

                // 選択オブジェクトを取得
                Node = tvDispData.SelectedNode;

                if (Node == null)
                {
                    MessageBox.Show("削除対象コメントが選択されていません。",
                        "選択エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                if (MessageBox.Show("対象のコメントを削除します。\n" +
                    "よろしいでしょうか？", "削除確認",
                  MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return;
                }

                Node.Remove();

                // コメントを登録プロシージャへ引き渡す
                if (!EntryComment(m_ApprovalCode))
                {
                    return;
                }

                CommonMotions.RemoveEndMessage("コメントデータ");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // コメントのアクセス権チェック
        private bool CheckCommentAcess()
        {
            // The administrator always has access. Otherwise the selected comment's author is
            // looked up by name: the author may edit, a TeamLeader-rank user may not, and other
            // users are allowed only if ClsSecurityPermission grants access to the author's
            // department.
            IOMPersonInCharge IOPICMDB = new IOMPersonInCharge();
            try
            {
                if (CommonMotions.LoginUserData.PersonCode
                    == CommonDefine.AdminCode)
                {
                    return true;
                }
                string strPersonName = CutOffPersonName();

                PersonInChargeMaster PICMRec = new PersonInChargeMaster();
                StringBuilder strSQL = new StringBuilder();

                // The name comes from node text, so it is escaped before it is placed in the
                // quoted literal.
                strSQL.AppendFormat(" Where PERSONNAME = '{0}'", EscapeSqlString(strPersonName));

                if (!IOPICMDB.SelectAction(strSQL.ToString(), ref PICMRec, true))
                {
                    return false;
                }

                if (CommonMotions.LoginUserData.PersonCode
                    == PICMRec.PersonCode)
                {
                    return true;
                }

                int nCount = (int)CommonDefine.SecurityRank.TeamLeader;

                // チーム
                if (CommonMotions.LoginUserSecurity.SecRank
                    == CommonDefine.SecurityRankList[nCount].Key)
                {
                    return false;
                }

                if (!ClsSecurityPermission.LoginPersonAccess(PICMRec.DepartmentCode))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOPICMDB.close();
                IOPICMDB = null;
            }

            return false;
        }

        /// <summary>
        /// ツリービューで選択されたデータから氏名のみ取得する
        /// </summary>
        /// <returns></returns>
        private string CutOffPersonName()
        {
            // The name is the text between the first and second "－". With no selected node the
            // access throws, and the method returns String.Empty.
            try
            {
                string strData = tvDispData.SelectedNode.Text;
                strData = strData.Substring(strData.IndexOf("－") + 1);
                strData = strData.Substring(0, strData.IndexOf("－"));

                return strData;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

            return String.Empty;
        }

        /// <summary>
        /// コメントの削除
        /// </summary>
        private void RemoveCommentData()
        {
            // This deletes all stored comments of this construction, approval code and order in
            // one call.
            IOProcessApprovalComment CommentDB
                       = new IOProcessApprovalComment();

            try
            {
                StringBuilder strPrimaryKey = new StringBuilder();

                strPrimaryKey.Append(CommentDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    m_ApprovalCode,
                    m_OrderNo,
                    0,
                    0,
                    ""));

                CommentDB.DeleteAction(strPrimaryKey.ToString(), true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                CommentDB.close();
                CommentDB = null;
            }
        }

        /// <summary>
        /// コメント登録処理
        /// </summary>
        /// <param name="ParaAppCode">承認コード</param>
        /// <returns>成功：True、失敗：False</returns>
        private bool EntryComment(int ParaAppCode)
        {
            // This deletes the stored comments for ParaAppCode and inserts the whole tree again in
            // one transaction. With an empty tree the delete alone stays, and finally commits it,
            // so removing the last node clears storage.
            IOProcessApprovalComment CommentDB
                       = new IOProcessApprovalComment();

            try
            {

                CommentDB.connect();
                CommentDB.beginTran();

                // 初期化
                StringBuilder strPrimaryKey = new StringBuilder();

                strPrimaryKey.Append(CommentDB.CreatePrimarykeyString(
                    m_ConstructionCode,
                    ParaAppCode,
                    m_OrderNo,
                    0,
                    0,
                    ""));

                CommentDB.DeleteAction(strPrimaryKey.ToString(), false);


                if (tvDispData.GetNodeCount(true) == 0)
                {
                    return true;
                }


                // 入力を最初に戻す。
                m_InsertNo = 1;
                m_InsertParentNo = 0;

                List<ProcessApprovalComment> NewList = new List<ProcessApprovalComment>();

                // ツリー下から登録用を作る
                foreach (TreeNode treeNode in tvDispData.Nodes)
                {
                    // Each root is written with ParentNo 0.
                    m_InsertParentNo = 0;
                    GetNodesRecursive(treeNode, ref NewList);
                }

                if (NewList.Count < 1)
                {
                    return true;
                }

                // リストコマンド発行
                if (!CommentDB.InsertAction(
                    NewList,
                    false))
                {
                    // A failed insert rolls back the delete as well, so the stored comments stay
                    // as they were.
                    MessageBox.Show("承認申請コメント登録に失敗しました。",
                        "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    CommentDB.rollback();


                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                CommentDB.rollback();
                return false;
            }
            finally
            {
                CommentDB.commit();
                CommentDB.close();
                CommentDB = null;
            }
        }

        /// <summary>
        /// ツリービューから値を取得し、登録用リストを作る
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="NewList"></param>
        private void GetNodesRecursive(TreeNode treeNode,
            ref List<ProcessApprovalComment> NewList)
        {
            try
            {
                // The node's own number is captured before CreateInsertSQL advances m_InsertNo.
                // For root R with child X, which has child Y, and a second root S: R gets 1/0, X
                // 2/1, Y 3/2 and S 4/0 (CommentNo/ParentNo).
                int Parnet = m_InsertNo;
                CreateInsertSQL(treeNode.Text, ref NewList);

                foreach (TreeNode childNode in treeNode.Nodes)
                {
                    m_InsertParentNo = Parnet;
                    GetNodesRecursive(childNode,
                       ref NewList);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }


        }

        /// <summary>
        /// 登録用データを作る
        /// </summary>
        /// <param name="strComment">コメント</param>
        private void CreateInsertSQL(string strComment,
            ref List<ProcessApprovalComment> NewList)
        {
            // The record takes m_ApprovalCode, which PetitionRequestEstimate has switched to the
            // paired code when saving for the pair.
            try
            {
                ProcessApprovalComment newRec
                = new ProcessApprovalComment();

                newRec.ConstructionCode = m_ConstructionCode;
                newRec.ApprovalCode = m_ApprovalCode;
                newRec.OrderNo = m_OrderNo;
                // The post-increment hands out the current number and moves the counter on for the
                // next node.
                newRec.CommentNo = m_InsertNo++;
                newRec.ParentNo = m_InsertParentNo;
                // Line breaks are removed so the stored text holds one line, and display wraps it
                // again at s_CommentToolTipLength.
                newRec.ApproValComment = strComment.Replace("\r\n", "");

                NewList.Add(newRec);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }


        }
    }
}
