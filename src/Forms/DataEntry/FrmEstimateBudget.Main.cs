/*
 * Shows and edits the budget estimate for one construction code: a detail grid of group and block
 * rows, an approval panel, and buttons that save, delete, request approval or open the common
 * temporary cost calculator. On load, the code reads base data, lays out the header, checks
 * approval, and locks input if approval is complete. Cell edits, subcontractor changes and
 * calculator results set a shared change flag, which the closing handler checks before it lets the
 * form close. Two more flags, m_SubForm and m_CloseingProcessOn, decide on close whether control
 * goes back to the previous process or the parent form ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 積算予算書作成：画面の保持データ、プロパティと画面イベント
    /// </summary>
    public partial class FrmEstimateBudget : Form
    {
        #region 列挙型・定数（グリッド列とグループ・ブロックの呼び名）
        /// <summary>
        /// 明細グリッドの列（DispGridColumnの別名）
        /// </summary>
        private enum GridIndex
        {
            /// <summary>
            /// Each member takes its value from a DispGridColumn member, so casting it to int gives
            /// the grid column index used with Cells[...], as the cell edit handler does.
            /// </summary>
            no = DispGridColumn.No,
            groupCount = DispGridColumn.GroupCount,
            rowCount = DispGridColumn.LineCount,
            componentCode = DispGridColumn.ComponentCode,
            itemCode = DispGridColumn.ItemCode,
            companyCode = DispGridColumn.SubContractorCode,
            linkString1 = DispGridColumn.FirstString,
            linkString2 = DispGridColumn.SecondString,
            estimatePrice = DispGridColumn.EstimatePrice,
            input = DispGridColumn.NegotiationPrice,
            remark = DispGridColumn.Notes,
            rowType = DispGridColumn.TotalFlg,
            titleFlg = DispGridColumn.TitleFlg,
            chgFlg = DispGridColumn.BlankFlg,
        }

        /// <summary>
        /// 明細グリッドの列（保存データとの照合用の呼び名）
        /// </summary>
        private static class DataGridInfo
        {
            public enum ColEstimate
            {
                /// <summary>
                /// Names the same DispGridColumn columns as GridIndex under other names, so a
                /// change to DispGridColumn moves both enums together and they stay in step.
                /// </summary>
                GroupNo = DispGridColumn.GroupCount,
                CompCode = DispGridColumn.ComponentCode,
                ItemNo = DispGridColumn.ItemCode,
                CompanyCode = DispGridColumn.SubContractorCode,
                PubCost = DispGridColumn.FirstString,
                Num = DispGridColumn.SecondString,
                Estimate = DispGridColumn.EstimatePrice,
                Cost = DispGridColumn.NegotiationPrice,
                Notes = DispGridColumn.Notes,
                GroupTotalFlg = DispGridColumn.TotalFlg,
                TotalLineFlg = DispGridColumn.TitleFlg,
                NonDispFlg = DispGridColumn.BlankFlg,
            }
        }

        /// <summary>
        /// 行種別（明細・グループ計・ブロック計）
        /// </summary>
        private enum RowItemIndex
        {
            /// <summary>
            /// Each member takes its value from a TitleDivision member, so after a cast to int a
            /// row type compares equal with the matching TotalCalc and TitleItem members.
            /// </summary>
            detailBlank = TitleDivision.None,
            subTotal = TitleDivision.Group,
            blockTotal = TitleDivision.Block,
        }

        /// <summary>
        /// 合計行の種別
        /// </summary>
        private enum TotalCalc
        {
            GROUP = TitleDivision.Group,
            BLOCK = TitleDivision.Block,
        }

        /// <summary>
        /// 見出し行の種別
        /// </summary>
        private enum TitleItem
        {
            SubTotal = TitleDivision.Group,
        }

        /// <summary>
        /// ブロック計（BlockNameの呼び名）
        /// </summary>
        private enum AccountTitleBlock
        {
            /// <summary>
            /// Each name is a cast of a BlockName member, so the block totals are kept in the order
            /// and numbering that BlockName defines.
            /// </summary>
            ConstructionPublic = BlockName.DirectConstruction,
            ConstructionPublicTotal = BlockName.NetConstruction,
            ConstructionPublicSubTotal = BlockName.ConstructionCosts,
            MiscellaneousTotal = BlockName.ConstructionPrice,
            MainTotal = BlockName.TotalCosts,
        }

        /// <summary>
        /// グループ（GroupNameの呼び名）
        /// </summary>
        private static class AccountTitleGroup
        {
            /// <summary>外注費</summary>
            public const int ConstructionWorks = (int)GroupName.OutSource;
            /// <summary>共通仮設費（共通分と積み上げ分の計）</summary>
            public const int Miscellaneous = (int)GroupName.CommonTemp;
            /// <summary>購入品（見積額は計算で入れる）</summary>
            public const int OtherCost = (int)GroupName.PurchasePrice;
        }
        #endregion

        #region 変数
        /// <summary>工事コード</summary>
        private int m_ConstructionCode = 0;
        /// <summary>編集ロック</summary>
        private bool m_EditLock = false;
        /// <summary>子画面として起動された</summary>
        private bool m_SubForm = false;
        /// <summary>親画面も終了させる</summary>
        private bool m_ParentEnd = false;
        /// <summary>データ変更フラグ</summary>
        private bool m_bChengeAns = false;
        /// <summary>終了時に前の処理へ戻る</summary>
        private bool m_CloseingProcessOn = true;
        /// <summary>公共工事</summary>
        private bool m_PublicConstruction = false;
        /// <summary>ヘッダ表示項目</summary>
        private Control[] m_dispLabelControl;
        /// <summary>工事基本情報</summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();
        /// <summary>共通費</summary>
        private ClsCommonCosts m_CommonCosts = new ClsCommonCosts();
        /// <summary>その他処理メニュー</summary>
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();
        /// <summary>申請・承認パネル</summary>
        private List<Panel> m_ApplPnlList = new List<Panel>();
        /// <summary>協力会社の変更（旧コード・新コード・部位コード）</summary>
        private List<int[]> m_ChangeOutSourceList = new List<int[]>();
        /// <summary>共通仮設計算書画面</summary>
        private FrmCostCalculation m_frmCostCalc = null;
        /// <summary>ヘルプ画面</summary>
        private FrmHelp helpfrm = null;
        /// <summary>積算根拠（値1～4、差異率）</summary>
        private double m_CostCalcEditValue1 = 0;
        /// <summary>
        /// Values 2 to 5 are overwritten only when the calculator closes with OK; until then they
        /// keep their earlier values.
        /// </summary>
        private double m_CostCalcEditValue2 = 0;
        private double m_CostCalcEditValue3 = 0;
        private double m_CostCalcEditValue4 = 0;
        private double m_CostCalcEditValue5 = 0;
        /// <summary>工期</summary>
        private double m_ConstructionTimes = 0;
        /// <summary>共通仮設・現場管理費・一般管理費の行</summary>
        private int m_CommonItemLine = 0;
        /// <summary>
        /// Grid row indexes of the field management and general management rows, paired with
        /// m_CommonItemLine.
        /// </summary>
        private int m_FieldItemLine = 0;
        private int m_UsualItemLine = 0;
        /// <summary>グリッド・ウィンドウの初期サイズ</summary>
        private int m_GridWidth = 0;
        private int m_WindowWidth = 0;
        private int m_WindowHeight = 0;
        #endregion

        #region プロパティ
        /// <summary>工事コード</summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>編集ロック</summary>
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        /// <summary>子画面フラグ</summary>
        public bool SubForm
        {
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }
        /// <summary>親画面終了フラグ</summary>
        public bool ParentEnd
        {
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }
        /// <summary>表示中の予算書をダイアログ無しで登録する</summary>
        public bool SaveBudgerData
        {
            // Every read of this property runs SilentBudgerSave and returns its result, so reading
            // it twice saves twice.
            get { return SilentBudgerSave(); }
        }
        #endregion

        #region 画面イベント
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmEstimateBudget()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        private void FrmEstimateBudget_Load(object sender, EventArgs e)
        {
            // All load work is in InitFormLoad, so a failure there is logged and does not stop the
            // form from opening.
            InitFormLoad();
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void InitFormLoad()
        {
            try
            {
                // Display objects are set up before ClearDisplay, which needs them; if
                // GetBaseInfoData fails, the form stays cleared with no header, data or context
                // menu.
                SetDisplayObject();
                ClearDisplay();
                if (!GetBaseInfoData()) return;
                ChkPublicWorks();
                InitSettingLoad();
                DispHeader();

                // Looks up the approval code by its display name; First throws if no entry
                // matches, and the catch below then stops loading after the header.
                int nApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("積算予算書承認")).Key;
                ClsCommonApproval.CtrlConstrAppPanel(nApprovalCode, m_ConstructionCode, CommonDefine.s_Default_OrderNo, m_ApplPnlList);
                // An approval that is already complete turns the edit lock on; this line never
                // turns it off, so a lock set by the caller through EditLock stays.
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode, nApprovalCode, CommonDefine.s_Default_OrderNo))
                {
                    m_EditLock = true;
                }

                InitDataLoad();
                if (m_EditLock)
                {
                    // Runs after InitDataLoad, so the read-only state covers the rows that were
                    // just loaded.
                    BudgetInputReadOnly();
                }
                // Builds the other-process menu differently depending on whether the form runs as
                // a child form.
                CreateProcessContextMenu(m_SubForm);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the form can stay open only partly set
                // up.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面終了時
        /// </summary>
        private void FrmEstimateBudget_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Asks only when something changed since load; answering No cancels the close and
                // keeps the form and its data as they are.
                if (m_bChengeAns)
                {
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // A child form never returns to the previous process, whatever the button handlers
                // set.
                if (m_SubForm)
                {
                    m_CloseingProcessOn = false;
                }
                TerminatingProcess();
                // The calculator window is closed along with this form, unless its closed handler
                // has already set the field to null.
                if (m_frmCostCalc != null)
                {
                    m_frmCostCalc.Close();
                }
                // True by default and after the end button on a standalone form; the petition and
                // approval buttons clear it, so the next process they queued runs instead.
                if (m_CloseingProcessOn)
                {
                    ClsExcute.BackProcess();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面サイズ変更時
        /// </summary>
        private void FrmEstimateBudget_SizeChanged(object sender, EventArgs e)
        {
            // A minimized state matches neither branch and leaves the cell sizes alone; maximized
            // passes false, normal passes true.
            if (WindowState == FormWindowState.Maximized)
            {
                CellSizeChangesWhenChangingScreenSize(false);
            }
            else if (WindowState == FormWindowState.Normal)
            {
                CellSizeChangesWhenChangingScreenSize(true);
            }
        }

        /// <summary>
        /// 終了ボタン
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // For a child form the flag is left as it is, because the closing handler clears it
            // anyway.
            if (!m_SubForm)
            {
                m_CloseingProcessOn = true;
            }
            this.Close();
        }

        /// <summary>
        /// 登録ボタン
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DataEntryProcess())
                {
                    return;
                }
                CommonMotions.EntryEndMessage("積算予算書データ");
                // After a save, only a standalone form returns to the previous process; a child
                // form just closes.
                m_CloseingProcessOn = !m_SubForm;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 削除ボタン
        /// </summary>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DataRemoveProcess())
                {
                    return;
                }
                CommonMotions.RemoveEndMessage("積算予算書データ");
                m_CloseingProcessOn = !m_SubForm;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 協力会社変更ボタン
        /// </summary>
        private void btnSubContractor_Click(object sender, EventArgs e)
        {
            ShowSubConstructorDiag();
        }

        /// <summary>
        /// 共通仮設計算書ボタン
        /// </summary>
        private void btnCommonTemporary_Click(object sender, EventArgs e)
        {
            GetCommonTemporary();
        }

        /// <summary>
        /// 共通仮設計算書画面が閉じた後：確定した値を予算書へ反映する
        /// </summary>
        private void FrmCostCalcClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Any result other than OK drops the calculator's values. Value 1 is never copied
                // here, only values 2 to 5 and the three cost amounts.
                if (m_frmCostCalc.EndButton == DialogResult.OK)
                {
                    m_CostCalcEditValue2 = m_frmCostCalc.EditValue2;
                    m_CostCalcEditValue3 = m_frmCostCalc.EditValue3;
                    m_CostCalcEditValue4 = m_frmCostCalc.EditValue4;
                    m_CostCalcEditValue5 = m_frmCostCalc.EditValue5;
                    SetCommonValueType2(m_frmCostCalc.CommonTempValue, m_frmCostCalc.FieldManageValue, m_frmCostCalc.UsualManageValue);
                    // The copied amounts change the budget, so the close prompt will ask before
                    // unsaved changes are discarded.
                    m_bChengeAns = true;
                }
                // The window is disposed whatever the result; setting the field to null keeps
                // FormClosing from calling Close on a disposed form.
                m_frmCostCalc.Dispose();
                m_frmCostCalc = null;
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// その他処理ボタン
        /// </summary>
        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                // A negative Y equal to the menu height opens the menu above the button; for a
                // 120-pixel-tall menu, it is placed at (0, -120) from the button's top-left
                // corner.
                m_ProcessContextMenuStrip.Show(btnOtherProc, new Point(0, m_ProcessContextMenuStrip.Height * -1));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 申請ボタン
        /// </summary>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation setting picks the path: one-step approval when true, a normal
                // petition when false; a failed step leaves the form open.
                if (CommonMotions.OperationConfirmation())
                {
                    if (!OneApprovalProcess()) return;
                }
                else
                {
                    if (!PettionProcess()) return;
                }
                // After a successful request the parent form ends too, and the return to the
                // previous process is skipped.
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認状況ボタン：承認処理へ
        /// </summary>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            try
            {
                // Short-circuit: unchanged data skips the save; if a needed save fails, the form
                // stays open and nothing is queued.
                if (m_bChengeAns && !DataEntryProcess())
                {
                    return;
                }
                // The next process gets three integers in this order: construction code, approval
                // code, order number. The receiving process reads them by position, so the order
                // must not change.
                int ix = ClsExcute.NextProcess(CommonDefine.ProcessExecuteSubmissionPetition);
                ClsExcute.ProcControlPara[ix].IntExecParameter.Add(m_ConstructionCode);
                ClsExcute.ProcControlPara[ix].IntExecParameter.Add(ClsExcute.AppovalList.First(x => x.Value.Equals("積算予算書承認")).Key);
                ClsExcute.ProcControlPara[ix].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 金額入力後：グループ計・ブロック計を計算しなおす
        /// </summary>
        private void dgvAllDisplay_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only the estimate and negotiated price columns affect totals; edits in other
                // columns neither mark a change nor recalculate.
                if (e.ColumnIndex != (int)GridIndex.estimatePrice && e.ColumnIndex != (int)GridIndex.input)
                {
                    return;
                }
                // Set even when the value typed is the same as before, so ending an edit in a
                // price cell always counts as a change.
                m_bChengeAns = true;
                DataGridViewCell cell = dgvAllDisplay.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (CommonMotions.chkNumeric(cell.Value))
                {
                    // Numeric input is reformatted with thousands separators and no decimals, so
                    // 1234567.8 becomes "1,234,568"; text that is not a number is left as typed.
                    cell.Value = CommonMotions.cnvDouble(cell.Value).ToString("#,0");
                }
                // Recalculates only the group that holds the edited row, found from the row's
                // group number column.
                CalcGroupTotal(CommonMotions.cnvInt(dgvAllDisplay.Rows[e.RowIndex].Cells[(int)GridIndex.groupCount].Value));
                // Block totals run after the group total because they build on the group totals
                // just updated.
                CalcBlockTotalLoop();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
