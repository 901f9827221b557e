/*
 * Loads and shows one construction ledger screen, from the project's base record through header
 * labels, grid painting and the completion state. InitFormLoad runs the startup sequence: it reads
 * the base record and responsible person, chooses the expense categories, then saves the layout,
 * maps the label slots, applies product visibility, clears and loads the data and selects the
 * first row. DispHeader fills the label slots that SetDisplayObject stores in m_DspLabelCtrl. It
 * takes the handover price from GetOrderPraiceTotal, GetJoinTotal or GetEstimateTotal, depending
 * on the ledger and base-record flags. CellConnective paints expense rows as one merged band. The
 * completion methods lock, save and date the ledger, and SetComplateRestore reopens it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;


namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事台帳画面
    /// </summary>
    /// <history>
    /// 2017/11/15 ver1.00
    /// </history>
    public partial class FrmConstructionLedger : Form
    {
        #region 処理区分定義
        /// <summary>
        /// 初期表示データ読込
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void InitFormLoad()
        {
            // The whole startup sequence runs under one try. Any exception is logged and the
            // remaining steps are skipped, and this method does not close the form in that case.
            try
            {
                // The progress bar stays shown for the whole load. It is hidden again on the
                // normal path and on both early returns below.
                DispProgressBar(true);

                // m_OnVisible decides whether the form is shown, and below it also decides whether
                // a failure shows a message box before Close. The label width saved next is the
                // baseline that SetComplateButtonStyle widens and narrows from.
                Visible = m_OnVisible;

                // コントロールサイズの保存処理
                m_DspLableSize = lblComplate.Width;

                //　工事基本情報を取得
                if (!GetBaseInfoData())
                {
                    // No base information means nothing else can load, so the form closes. The
                    // message box appears only for a visible form, so a hidden load just closes.
                    if (m_OnVisible)
                    {
                        MessageBox.Show("工事基本情報が存在しません。", "エラー表示"
                            , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    DispProgressBar(false);
                    Close();
                    return;
                }

                // 基本版で期が16未満の場合は旧経費区分を使用する
                if (ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals &&
                    m_ConstructionBaseInfo.ConstructionPeriod < 16)
                {
                    // Each row added is an object array of key, display value and a 1-based
                    // sequence number 1, 2, 3, taken in order from CommonDefine.BeforeExpenses.
                    m_ExpensesList.Add(new object[] { CommonDefine.BeforeExpenses[0].Key, CommonDefine.BeforeExpenses[0].Value, 1 });
                    m_ExpensesList.Add(new object[] { CommonDefine.BeforeExpenses[1].Key, CommonDefine.BeforeExpenses[1].Value, 2 });
                    m_ExpensesList.Add(new object[] { CommonDefine.BeforeExpenses[2].Key, CommonDefine.BeforeExpenses[2].Value, 3 });
                }
                else
                {
                    // 経費区分を取得
                    if (!GetExpensesList())
                    {
                        // The same rule holds when no expense categories can be read: a message
                        // only when visible, then the progress bar is hidden and the form closes.
                        if (m_OnVisible)
                        {
                            MessageBox.Show("経費が設定されていませんしません", "エラー表示"
                           , MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        DispProgressBar(false);
                        Close();
                        return;
                    }
                }

                //　設定情報の取得処理
                InitSettingLoad();
                //　表示対象オブジェクトの取得処理
                SetDisplayObject();
                //　商品固有の描画処理を行う
                SetInitProductstyle();
                // 表示内容のクリア
                ClearDisplay();
                // データを読み込む
                InitDataLoad();
                // 右クリックメニューを作成する
                CreateProcessContextMenu(m_SubForm);

                // The change flag is cleared after the data load and menu creation, so any change
                // raised while filling the screen is dropped. SetDisplayObject has to run before
                // ClearDisplay, because ClearDisplay walks m_DspLabelCtrl.
                m_bChengeAns = false;

                // 請求書ダイヤログ画面表示フラグが有効になっている場合
                if (m_ReqSumDialogFlag)
                {
                    // The invoice dialog flag takes precedence. The invoice-entry display is set
                    // up only when the dialog flag is off.
                    InitReqSumDialog();
                }
                // 請求入力表示テーブルが有効になっている場合
                else if (m_ReqSumDspFlag)
                {
                    InitReqSumDsp();
                }

                // 編集ロック時は参照モードにする
                if (m_EditLock)
                {
                    // The view-mode lock is applied only after all data is loaded, so the load
                    // itself is not affected by m_EditLock.
                    SeeModeLock(false);
                }

                // Only the administrator person code shows the delete button; InitSettingLoad
                // makes the same check.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    btnDataDelete.Visible = true;
                }

                // Row 0 has to exist after InitDataLoad. m_BeforeGridRow records it as the
                // highlighted row that SelectRowChangeColor then colors.
                dgvAllDisplay.Rows[0].Selected = true;
                m_BeforeGridRow = 0;
                SelectRowChangeColor(m_BeforeGridRow);

                DispProgressBar(false);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 画面の表示設定項目の取得
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void InitSettingLoad()
        {
            // Saves the designer layout: every column width into m_CellSize by column index, plus
            // the grid width and the window size.
            try
            {
                //　グリッドの各列の幅を保存する
                CustomControls.DataGridViewEX dgv = dgvAllDisplay;
                
                int iCount = dgv.ColumnCount;
                // The array is sized from the column count at this moment, so a column whose index
                // is at or beyond this count has no saved width.
                m_CellSize = new int[iCount];
                foreach (DataGridViewColumn col in dgvAllDisplay.Columns)
                {
                    m_CellSize[col.Index] = col.Width;
                }

                // ｸﾞﾘｯﾄﾞの幅保存処理
                m_GridWidth = dgvAllDisplay.Width;
                m_WindowWidth = Width;
                m_WindowHeight = Height;

                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    btnDataDelete.Visible = true;
                }

                // Column headers 1, 12, 13 and 15 get a bold 9-point font. Columns 1 and 12 share
                // one Font instance, and columns 13 and 15 share a second one.
                Font dgvBoldfont = new Font("ＭＳ 明朝", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                dgv.Columns[1].HeaderCell.Style.Font = dgvBoldfont;
                dgv.Columns[12].HeaderCell.Style.Font = dgvBoldfont;

                dgvBoldfont = new Font("ＭＳ 明朝", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                dgv.Columns[13].HeaderCell.Style.Font = dgvBoldfont;
                dgv.Columns[15].HeaderCell.Style.Font = dgvBoldfont;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 製品固有の描画処理を行う
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void SetInitProductstyle()
        {
            try
            {
                // Only ProductsModelType1 changes anything. It hides pnlGroup2 and the labels that
                // DispHeader uses for the sub person (label21) and the site supervisor (label12),
                // along with label20 and label13. Any other product type keeps the designer
                // layout. DispHeader sets pnlGroup2.Visible again later.
                switch (ProductDefine.ProductType)
                {
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType1:
                        label20.Visible = false;
                        label21.Visible = false;
                        pnlGroup2.Visible = false;
                        label12.Visible = false;
                        label13.Visible = false;
                        break;
                    case (int)ProductDefine.ProductTypeDef.Originals:
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_1:
                        break;
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_2:
                        break;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 工事基本情報を取得する処理
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private bool GetBaseInfoData()
        {
            // Both data access objects are created before the try, so the finally block closes
            // them on every path, including the false returns.
            IOConstructionBaseInfo cls
                = new IOConstructionBaseInfo();
            IOMPersonInCharge clsPerson
                = new IOMPersonInCharge();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(cls.CreatePrimarykeyString(m_ConstructionCode));

                //工事基本情報を取得
                if (!cls.SelectAction(sb.ToString(), ref m_ConstructionBaseInfo, true))
                {
                    return false;
                }

                // The builder is reused, so it must be emptied before the person key is appended.
                sb.Clear();
                // The person code comes from the record just read. A missing responsible person
                // also returns false, which closes the form in InitFormLoad.
                sb.Append(clsPerson.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionPersonCode));

                //担当者情報を取得
                if (!clsPerson.SelectAction(sb.ToString(), ref m_PersonInChargeMaster, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
            finally
            {
                cls.close();
                cls = null;

                clsPerson.close();
                clsPerson = null;
            }
        }

        /// <summary>
        /// 経費情報を取得する処理
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private bool GetExpensesList()
        {
            // Chooses the year key for the expense lookup. The key is the construction period when
            // CommonMotions.BasePeriodYear() is true and the construction year otherwise, and it
            // is paired with the construction department code.
            try
            {
                int iYear = 0;

                if (CommonMotions.BasePeriodYear())
                {
                    iYear = m_ConstructionBaseInfo.ConstructionPeriod;
                }
                else
                {
                    iYear = m_ConstructionBaseInfo.ConstructionYear;
                }


                int iConstrDep = m_ConstructionBaseInfo.ConstrDepCode;

                // CommonMotions.GetExpensesList fills m_ExpensesList through the ref parameter,
                // and its result is returned as is. An exception returns false, which InitFormLoad
                // treats as no expenses configured.
                return CommonMotions.GetExpensesList(iYear
                                                , iConstrDep
                                                , ref m_ExpensesList);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }

        /// <summary>
        /// 表示用オブジェクトの作成処理
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void SetDisplayObject()
        {
            // m_DspLabelCtrl has one slot per DspLblCtrlName member. DispHeader and ClearDisplay
            // address labels by enum position, not by control name.
            int iCtrlCount = Enum.GetNames(typeof(DspLblCtrlName)).Length;
            // Any enum member not assigned below stays null; ClearDisplay skips such slots.
            m_DspLabelCtrl = new Control[iCtrlCount];

            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel01] = lblLabel01;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel02] = lblLabel02;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel03] = lblLabel03;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel06] = lblLabel06;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel04] = lblLabel04;

            // DispHeader fills these generic labels as follows: slot 20 is the sub person, 21 the
            // site supervisor, 22 the registration date, 23 the handover price, 24 and 25 the
            // dates, 26 the duration and 27 the construction type.
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel20] = label21;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel21] = label12;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel22] = label2;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel23] = label6;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel24] = label8;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel25] = label11;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel26] = label15;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel27] = label17;
            m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel28] = lblBudgetOverrun;

            // m_CostsRowCount gets one zero counter per CostsRowLine member; this method only
            // sizes it.
            int iRowLine = Enum.GetNames(typeof(CostsRowLine)).Length;
            m_CostsRowCount = new int[iRowLine];
        }

        /// <summary>
        /// 表示内容のクリア
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void ClearDisplay()
        {
            // Blanks every label slot that SetDisplayObject filled, skipping null slots instead of
            // throwing.
            string sClear = "";

            try
            {
                foreach (Control ctrl in m_DspLabelCtrl)
                {
                    if (!CommonMotions.chkObjectIsNull(ctrl))
                    {
                        ctrl.Text = sClear;
                    }
                }

                // Resetting the flag leaves the blanked screen marked as unchanged.
                m_bChengeAns = false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 空白欄を設定する関数
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void SetBlankRow(CustomControls.DataGridViewEX dgv)
        {
            // Pads the grid with empty rows up to CommonDefine.s_MaxInitLineCount. A grid already
            // past that count is left as it is.
            try
            {
                if (dgv.Rows.Count <= CommonDefine.s_MaxInitLineCount)
                {
                    // The shortfall is counted on dgvAllDisplay. For example, with a limit of 20
                    // and 6 rows, one Rows.Add call adds 14 rows; at exactly 20 rows the method
                    // returns without adding any.
                    int nullcnt = CommonDefine.s_MaxInitLineCount - dgvAllDisplay.Rows.Count;

                    if (nullcnt == 0)
                    {
                        return;
                    }

                    dgv.Rows.Add(nullcnt);
                }

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 拡張列の削除
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void RemoveExtensionColumn()
        {
            // Trims the grid back to its fixed columns by deleting every column whose index is at
            // least the GridColumn member count minus one.
            try
            {
                int iComCol = Enum.GetNames(typeof(GridColumn)).Length - 1;
                CustomControls.DataGridViewEX dgv = dgvAllDisplay;

                if (dgv.ColumnCount <= iComCol)
                {
                    return;
                }

                // Removal runs from the last index down, so indexes still to be removed do not
                // shift. For example, with 19 GridColumn members iComCol is 18, so a 25-column
                // grid loses indexes 24 down to 18 and keeps 0 to 17.
                for (int i = dgv.ColumnCount - 1; i >= iComCol; i--)
                {
                    dgv.Columns.RemoveAt(i);
                }

                // The payment and total column lists are dropped together with the columns they
                // describe.
                m_GridPaymentColList = null;
                m_GridTotalColList = null;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// セルを結合したように描画する処理
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void CellConnective(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // A CellPainting handler. A row whose EXPENSESFLG cell holds a nonzero value is drawn
            // as one band showing the SUJECT text. Header rows, rows with a null or zero flag, and
            // columns outside the five listed fall back to default painting.
            try
            {
                CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)sender;

                //列ヘッダーは対象外
                if (e.RowIndex < 0)
                {
                    return;
                }

                if (CommonMotions.chkObjectIsNull(dgv.Rows[e.RowIndex].Cells[(int)GridColumn.EXPENSESFLG].Value))
                {
                    return;
                }

                if (CommonMotions.cnvInt(dgv.Rows[e.RowIndex].Cells[(int)GridColumn.EXPENSESFLG].Value) == 0)
                {
                    return;
                }
                // Each of these five columns paints the same rectangle anchored at SUJECT, so
                // painting any one of them redraws the whole band.
                switch (e.ColumnIndex)
                {
                    case (int)GridColumn.SUJECT:
                    case (int)GridColumn.FOREMANORORDERS:
                    case (int)GridColumn.BUDGET:
                    case (int)GridColumn.SALARY:
                    case (int)GridColumn.BUDGETORDER:
                        break;
                    default:
                        return;
                }

                string label;
                Rectangle paintArea;

                TextFormatFlags paintFlags;
                // The text always comes from the SUJECT cell, whichever column triggered the
                // paint.
                label = CommonMotions.cnvString(dgv.Rows[e.RowIndex].Cells[(int)GridColumn.SUJECT].Value);

                //結合するセルの領域を取得する
                paintArea = e.CellBounds;

                //この列の左端のX位置を取得する
                paintArea.X = dgv.GetCellDisplayRectangle(
                    (int)GridColumn.SUJECT,
                    e.RowIndex,
                    false).X;

                //変更する幅を求める
                paintArea.Width = 0;
                // The band width is the sum of the column widths from SUJECT to SALARY by index.
                // For example, columns of 120, 80, 90 and 70 pixels give a 360-pixel band.
                for (int i = (int)GridColumn.SUJECT; i <= (int)GridColumn.SALARY; i++)
                {
                    paintArea.Width += dgv.Columns[i].Width;
                }

                //表示を調整する
                paintArea.X -= 1;
                // The rectangle is moved one pixel up and left, then filled with the cell's back
                // color and outlined in the grid's line color.
                paintArea.Y -= 1;

                //セルを描画する
                using (SolidBrush backbr = new SolidBrush(e.CellStyle.BackColor))
                {
                    e.Graphics.FillRectangle(backbr, paintArea);

                    using (Pen grdpen = new Pen(dgv.GridColor))
                    {
                        e.Graphics.DrawRectangle(grdpen, paintArea);
                    }
                }

                paintFlags = TextFormatFlags.VerticalCenter;
                // The text is drawn two pixels lower and vertically centred, in the cell style's
                // font and fore color.
                paintArea.Y += 2;

                Color foreColor = e.CellStyle.ForeColor;
                Font font = e.CellStyle.Font;

                //文字列を描画する
                TextRenderer.DrawText(e.Graphics,
                    label, font, paintArea, foreColor, paintFlags);

                // Every cell of the row is then set to black on goldenrod and made read-only. This
                // paint already used e.CellStyle, so the new style shows on later paints, and the
                // read-only flag blocks editing of the expense row.
                for (int i = 0; i < dgv.ColumnCount; i++)
                {
                    dgv.Rows[e.RowIndex].Cells[i].Style.ForeColor = Color.Black;
                    dgv.Rows[e.RowIndex].Cells[i].Style.BackColor = Color.Goldenrod;
                    dgv.Rows[e.RowIndex].Cells[i].ReadOnly = true;
                }

                //既定の描画を行わない
                e.Handled = true;
            }
            catch (Exception e1)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e1.Message);
            }
        }

        /// <summary>
        /// 画面の表示項目の取得
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private bool DispHeader()
        {
            // All five data access objects are created before the try, so the finally block closes
            // each of them on every path.
            IOConstructionBaseInfoDetail clsConstructionBaseInfoDetail
                = new IOConstructionBaseInfoDetail();
            IOMPersonInCharge clsPerson
                = new IOMPersonInCharge();
            IOMConstructionType clsConstructionType
                = new IOMConstructionType();
            IOConstructionLedger clsConstructionLedger
                = new IOConstructionLedger();
            IOConstructionBudget clsConstructionBudget
                = new IOConstructionBudget();


            try
            {
                // A new ToolTip is created on every call and kept in m_HeaderToolTip for the
                // header labels.
                m_HeaderToolTip = new ToolTip();

                // The extension columns are removed first, which returns the grid to its fixed
                // GridColumn layout.
                RemoveExtensionColumn();

                // 工事台帳取得
                string sKeyString = clsConstructionLedger.CreatePrimarykeyString(m_ConstructionCode);
                ConstructionLedger clConstructionLedger = new ConstructionLedger();
                // The return value of SelectAction is not used here. The ledger object supplies
                // CreateDate, IntegrationFlg, ComplateFlg, OrdersDecisionPrice and CreatorCode
                // below.
                clsConstructionLedger.SelectAction(sKeyString, ref clConstructionLedger, true);


                // 登録日
                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel22].Text =
                    clConstructionLedger.CreateDate.ToShortDateString();

                // 工事番号
                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel01].Text =
                    CommonMotions.cnvStringCodeFromInt(m_ConstructionCode, "-", 8);
                // 引渡金額
                int iPrice = 0;

                // Chooses the handover price. A ledger with IntegrationFlg 0 uses the order total,
                // or the merged total when JoinFlg is nonzero. Any other ledger uses the estimate
                // total.
                if (clConstructionLedger.IntegrationFlg == 0)
                {
                    // 引渡金額
                    if (m_ConstructionBaseInfo.JoinFlg == 0)
                    {
                        iPrice = GetOrderPraiceTotal();
                    }
                    else
                    {
                        iPrice = GetJoinTotal();
                    }
                }
                else
                {
                    // 見積合計金額
                    iPrice = GetEstimateTotal();
                }

                // A completed ledger overrides that choice with its stored decided price truncated
                // to int. For example, 1234567.8 is shown as "\1,234,567".
                if (clConstructionLedger.ComplateFlg == 1)
                {
                    iPrice = (int)(clConstructionLedger.OrdersDecisionPrice);
                }

                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel23].Text =
                    @"\" + iPrice.ToString("#,0");


                //工事件名
                // 工事基本情報詳細取得
                sKeyString = clsConstructionBaseInfoDetail.CreatePrimarykeyString(m_ConstructionCode
                    , (int)CommonDefine.DetailDivNo.Normal);

                ConstructionBaseInfoDetail cls
                    = new ConstructionBaseInfoDetail();

                // The normal-division detail row supplies the construction name. If it cannot be
                // read, the method returns false with the registration date, code and price labels
                // already filled.
                if (!clsConstructionBaseInfoDetail.SelectAction(sKeyString, ref cls, true))
                {
                    return false;
                }

                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel02].Text = cls.DetailString;
                m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)(DspLblCtrlName.ctrlLabel02)], cls.DetailString);

                // 工事名詳細取得
                sKeyString = clsConstructionBaseInfoDetail.CreatePrimarykeyString(m_ConstructionCode
                    , (int)CommonDefine.DetailDivNo.ConstMain);
                // The key gets a filter on three detail numbers and an Order By, so the name
                // pieces come back in DetailNo order.
                sKeyString +=
                    string.Format(" And (DetailNo = {0} Or DetailNo = {1} Or DetailNo = {2})"
                    , (int)CommonDefine.DetailNo.ConstMain
                    , (int)CommonDefine.DetailNo.ConstSub
                    , (int)CommonDefine.DetailNo.ConstMainSub);
                sKeyString += " Order By DetailNo";

                List<ConstructionBaseInfoDetail> lstDetail = new List<ConstructionBaseInfoDetail>();
                clsConstructionBaseInfoDetail.SelectAction(sKeyString, ref lstDetail, true);
                string sString = string.Empty;

                // The pieces are joined with no separator; when no rows match, the label gets the
                // empty string.
                foreach (ConstructionBaseInfoDetail detail in lstDetail)
                {
                    sString += detail.DetailString;
                }

                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel03].Text = sString;
                m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)(DspLblCtrlName.ctrlLabel03)], sString);

                ConstructionBaseInfoDetail cldet
                    = new ConstructionBaseInfoDetail();
                string skey = clsConstructionBaseInfoDetail.CreatePrimarykeyString(m_ConstructionCode
                    , (int)CommonDefine.DetailDivNo.Memo);

                // The memo detail's result is not checked. Its DetailString goes into the
                // ctrlLabel06 slot without a tooltip.
                clsConstructionBaseInfoDetail.SelectAction(skey, ref cldet, true);
                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel06].Text = cldet.DetailString;

                // 登録区分
                int iPersonNo = clConstructionLedger.CreatorCode;
                // A creator code of 0 falls back to the base record's responsible person code.
                if (iPersonNo == 0)
                {
                    iPersonNo = m_ConstructionBaseInfo.ConstructionPersonCode;
                }

                sKeyString = clsPerson.CreatePrimarykeyString(iPersonNo);
                PersonInChargeMaster pcls = new PersonInChargeMaster();

                //担当名取得
                clsPerson.SelectAction(sKeyString, ref pcls, true);

                // 登録担当者
                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel04].Text = pcls.PersonName;
                m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)(DspLblCtrlName.ctrlLabel04)], pcls.PersonName);

                // The panel is hidden here and shown only for a nonzero sub-person code. This
                // overrides the visibility that SetInitProductstyle set.
                iPersonNo = m_ConstructionBaseInfo.ConstrSubPersonCode;
                pnlGroup2.Visible = false;

                if (iPersonNo != 0)
                {
                    pnlGroup2.Visible = true;
                    sKeyString = clsPerson.CreatePrimarykeyString(iPersonNo);

                    PersonInChargeMaster pcls2 = new PersonInChargeMaster();

                    //担当名取得
                    clsPerson.SelectAction(sKeyString, ref pcls2, true);

                    // サブ登録担当者
                    m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel20].Text = pcls2.PersonName;
                    m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)(DspLblCtrlName.ctrlLabel20)], pcls2.PersonName);
                }

                // The supervisor label is written only for a nonzero code; otherwise it keeps its
                // earlier text.
                iPersonNo = m_ConstructionBaseInfo.ConstructionInstructor;

                if (iPersonNo != 0)
                {
                    sKeyString = clsPerson.CreatePrimarykeyString(iPersonNo);

                    PersonInChargeMaster pcls3 = new PersonInChargeMaster();

                    //担当名取得
                    clsPerson.SelectAction(sKeyString, ref pcls3, true);

                    //　現場監督者
                    m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel21].Text = pcls3.PersonName;
                    m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)(DspLblCtrlName.ctrlLabel21)], pcls3.PersonName);
                }

                // 工事開始予定日
                DateTime dtStart = m_ConstructionBaseInfo.ConstructionPeriodStart;
                // 工事終了予定日
                DateTime dtEnd = m_ConstructionBaseInfo.ConstructionPeriodEnd;

                // 工事終了予定日２
                if (m_ConstructionBaseInfo.ConstructionPeriodEnd2 != DateTime.MinValue)
                {
                    // A second end date that is set, meaning any value other than
                    // DateTime.MinValue, replaces the first end date.
                    dtEnd = m_ConstructionBaseInfo.ConstructionPeriodEnd2;
                }

                // Each date label is filled only when its date is set; an unset date leaves the
                // label unchanged.
                if (dtStart != DateTime.MinValue)
                {
                    m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel24].Text = dtStart.ToShortDateString();
                }

                if (dtEnd != DateTime.MinValue)
                {
                    // The duration written next is DiffMounthTimes over the same two dates,
                    // formatted to two decimals, so 3.5 is shown as 3.50.
                    m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel25].Text = dtEnd.ToShortDateString();
                }

                // 工期
                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel26].Text =
                    CommonMotions.DiffMounthTimes(dtStart, dtEnd).ToString("0.00");

                //工事区分名称(工事区分)
                sKeyString = clsConstructionType.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionType);

                ConstructionTypeMaster prcls = new ConstructionTypeMaster();

                clsConstructionType.SelectAction(sKeyString, ref prcls, true);

                m_DspLabelCtrl[(int)DspLblCtrlName.ctrlLabel27].Text = prcls.NameString;
                m_HeaderToolTip.SetToolTip(m_DspLabelCtrl[(int)(DspLblCtrlName.ctrlLabel27)], prcls.NameString);

                // The completion label starts with the first string; SetComplateButtonStyle later
                // switches it to the second.
                lblComplate.Text = s_ComplateString[0];

                // A separate ToolTip, also created on every call, gives the complete button a
                // one-second delay before and between showings and a ten-second display time. It
                // shows even while the form is inactive.
                ToolTip toolTip = new ToolTip();
                toolTip.InitialDelay = 1000;
                toolTip.ReshowDelay = 1000;
                toolTip.AutoPopDelay = 10000;
                toolTip.ShowAlways = true;

                toolTip.SetToolTip(btnComplate, "このボタンを押すと台帳入力済みになって入力出来なくなります！！");

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
            finally
            {
                // The finally block closes all five objects on success, on the false return and
                // after an exception.
                clsConstructionBaseInfoDetail.close();
                clsConstructionBaseInfoDetail = null;

                clsPerson.close();
                clsPerson = null;

                clsConstructionType.close();
                clsConstructionType = null;

                clsConstructionLedger.close();
                clsConstructionLedger = null;

                clsConstructionBudget.close();
                clsConstructionBudget = null;
            }
        }

        /// <summary>
        /// 人力施工費ラジオボタンのチェック処理
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private void SalaryRadioButtonCheck(ConstructionLedgerDetail DetailRec)
        {
            // Sets the labor-cost radio buttons and the day count for one detail row. A row with
            // OperatingFlg 0 is left alone.
            try
            {
                // 役務以外はなにもしない
                if (DetailRec.OperatingFlg == 0)
                {
                    return;
                }

                // ラジオボタンと人力施工費日数の作成
                RadioButton[] rdb = new RadioButton[3];
                TextBox txt = null;

                // A row without a company code is forced to the Worker type. This changes the
                // passed record itself, not just the display.
                if (DetailRec.CompanyCode == 0)
                {
                    DetailRec.SalaryFlg = (int)CommonDefine.SalaryFlg.Worker;
                }

                #region 設定値取得
                // GroupCount chooses the set of three radio buttons and the day textbox, indexed
                // by the SalaryFlg values. With any other GroupCount the array holds nulls, and
                // the Checked assignment below throws into the catch.
                switch (DetailRec.GroupCount)
                {
                    case (int)CommonDefine.EnumConstructionLedgerSeq.ConstructionLedger1GroupFirst:
                        rdb[(int)CommonDefine.SalaryFlg.Simply] = radioButton4;
                        rdb[(int)CommonDefine.SalaryFlg.Worker] = radioButton5;
                        rdb[(int)CommonDefine.SalaryFlg.Direct] = radioButton6;
                        txt = textBox2;
                        break;

                    case (int)CommonDefine.EnumConstructionLedgerSeq.ConstructionLedger1GroupSecond:
                        rdb[(int)CommonDefine.SalaryFlg.Simply] = radioButton1;
                        rdb[(int)CommonDefine.SalaryFlg.Worker] = radioButton2;
                        rdb[(int)CommonDefine.SalaryFlg.Direct] = radioButton3;
                        txt = textBox1;
                        break;

                }
                #endregion

                // 表示
                switch (DetailRec.SalaryFlg)
                {
                    case (int)CommonDefine.SalaryFlg.Simply:
                        rdb[(int)CommonDefine.SalaryFlg.Simply].Checked = true;
                        break;

                    case (int)CommonDefine.SalaryFlg.Worker:
                        rdb[(int)CommonDefine.SalaryFlg.Worker].Checked = true;
                        break;

                    // Only the Direct type fills the day count. The "#,##" format shows 1500 as
                    // "1,500" and 0 as an empty string.
                    case (int)CommonDefine.SalaryFlg.Direct:
                        rdb[(int)CommonDefine.SalaryFlg.Direct].Checked = true;
                        txt.Text = DetailRec.SalaryDays.ToString("#,##");
                        break;

                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }
        #endregion

        #region 共通関数
        ///<summary>
        /// 引渡し金額取得処理（合併）
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private int GetJoinTotal()
        {
            // Returns the merged handover total from one aggregate query by converting its first
            // cell. Any exception returns 0.
            IOConstructionBaseInfo cls
                = new IOConstructionBaseInfo();
            try
            {
                // Adds the sum of B's decided prices to E's integration sums, with IFNULL turning
                // a missing integration sum into 0.
                string sqlcheck = "SELECT SUM(B.ORDERSDECISIONPRICE) + IFNULL(SUM(E.ORDERSDECISIONPRICE), 0)";
                sqlcheck += " FROM CONSTRUCTIONLINK A";
                // E groups integration links by project and sums the decided prices of the linked
                // projects whose budget-matching approval, with the default order number and
                // sequence 1, has the released status.
                sqlcheck += " LEFT JOIN (SELECT D.CONSTRUCTIONCODE, SUM(G.ORDERSDECISIONPRICE) AS ORDERSDECISIONPRICE";
                sqlcheck += " FROM CONSTRUCTIONLINK D";
                sqlcheck += " INNER JOIN CONSTRUCTIONBASEINFO G ON (G.CONSTRUCTIONCODE = D.FLUCTUATIONCODE)";
                sqlcheck += " INNER JOIN PROCESSAPPROVAL F ON (F.CONSTRUCTIONCODE = G.CONSTRUCTIONCODE";
                sqlcheck += string.Format(" AND F.APPROVALCODE = {0}", (int)CommonDefine.Approval.ConstBudgetMatching);
                sqlcheck += string.Format(" AND F.ORDERNO = {0}", CommonDefine.s_Default_OrderNo);
                sqlcheck += string.Format(" AND F.SEQNO = 1 AND F.APPROVALSTATUS = {0})", (int)CommonDefine.ReqApprovalStatus.ApprovalRelease);
                sqlcheck += string.Format(" WHERE D.LINKTYPE = {0} GROUP BY D.CONSTRUCTIONCODE) E"
                    , (int)CommonDefine.ConstLinkType.Integration);
                sqlcheck += " ON (E.CONSTRUCTIONCODE = A.FLUCTUATIONCODE)";
                sqlcheck += ", CONSTRUCTIONBASEINFO B, PROCESSAPPROVAL C";
                sqlcheck += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                // Sums the approved fixed order prices of the projects merged into this one, plus
                // those of approved projects integrated with them. E holds one summed row per
                // merged project and is a LEFT JOIN, so a merged project with no approved
                // integration still appears in the result, once.
                sqlcheck += string.Format(" AND A.LINKTYPE = {0}", (int)CommonDefine.ConstLinkType.Merge);
                sqlcheck += " AND B.CONSTRUCTIONCODE = A.FLUCTUATIONCODE";
                // C applies to each merged project the same approval filter that F applies inside
                // E.
                sqlcheck += " AND (C.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE";
                sqlcheck += string.Format(" AND C.APPROVALCODE = {0}", (int)CommonDefine.Approval.ConstBudgetMatching);
                sqlcheck += string.Format(" AND C.ORDERNO = {0}", CommonDefine.s_Default_OrderNo);
                sqlcheck += string.Format(" AND C.SEQNO = 1 AND C.APPROVALSTATUS = {0})", (int)CommonDefine.ReqApprovalStatus.ApprovalRelease);

                ArrayList ls = new ArrayList();

                cls.ExecuteReader(sqlcheck, ref ls, true);

                // The total is the first column of the first returned row, converted with cnvInt.
                return CommonMotions.cnvInt(((object[])ls[0])[0]);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                   , CommonMotions.GetMethodName(1), e.Message);

                return 0;
            }
            finally
            {
                cls.close();
                cls = null;
            }
        }

        ///<summary>
        /// 引渡し金額取得処理
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private int GetOrderPraiceTotal()
        {
            // Returns the handover price by TyingFlg. A value of 0 gives the base record's own
            // decided price truncated to int, 1 sums over related projects, and any other value
            // returns 0.
            IOConstructionBaseInfo cls
                = new IOConstructionBaseInfo();
            try
            {
                int iPrice = 0;

                if (m_ConstructionBaseInfo.TyingFlg == 0)
                {
                    iPrice = (int)m_ConstructionBaseInfo.OrdersDecisionPrice;
                }
                else if (m_ConstructionBaseInfo.TyingFlg == 1)
                {
                    // Looks up the status key whose label equals this literal, so projects with
                    // that status can be excluded. First throws if no label matches, and the catch
                    // then returns 0.
                    int iNotStatus = CommonDefine.ProjectsStatus.First(x =>
                        x.Value.Equals("非 受 注")).Key;

                    string sqlcheck = "SELECT SUM(A.ORDERSDECISIONPRICE) FROM CONSTRUCTIONBASEINFO A";
                    sqlcheck += " WHERE A.CONSTRUCTIONCODE IN";
                    sqlcheck += " (SELECT B.CONSTRUCTIONCODE FROM PROCESSAPPROVAL B";
                    // Related projects are those whose code divided by 100 and truncated matches
                    // this one's. For example, code 12345678 gathers the codes 12345600 to
                    // 12345699 that have the released budget-matching approval.
                    sqlcheck += string.Format(" WHERE  TRUNCATE(B.CONSTRUCTIONCODE / 100,0) = {0}"
                        , CommonMotions.cnvTruncate(m_ConstructionCode / 100));
                    sqlcheck += string.Format(" AND B.APPROVALCODE = {0}"
                        , (int)CommonDefine.Approval.ConstBudgetMatching);
                    sqlcheck += string.Format(" AND B.ORDERNO = {0}"
                        , CommonDefine.s_Default_OrderNo);
                    sqlcheck += string.Format(" AND B.SEQNO = 1 AND B.APPROVALSTATUS = {0})"
                        , (int)CommonDefine.ReqApprovalStatus.ApprovalRelease);
                    sqlcheck += string.Format(" AND A.CONSTRUCTIONSTATUSFLG != {0}"
                        , iNotStatus);

                    ArrayList ls = new ArrayList();

                    cls.ExecuteReader(sqlcheck, ref ls, true);

                    iPrice = CommonMotions.cnvInt(((object[])ls[0])[0]);
                }

                return iPrice;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                   , CommonMotions.GetMethodName(1), e.Message);

                return 0;
            }
            finally
            {
                cls.close();
                cls = null;
            }
        }

        /// <summary>
        /// 見積合計金額を取得する処理
        /// </summary>
        /// <history>
        /// 2017/11/15 ver1.00
        /// </history>
        private int GetEstimateTotal()
        {
            // Reads the project's ToTal1 line from the BeforeMaster estimate division and returns
            // its PriceValue truncated to int. Any exception returns 0.
            IOEstimateData cls = new IOEstimateData();
            try
            {
                // 見積基本情報の主キーを作成
                string sPrimaryKeyString = cls.CreatePrimarykeyString(m_ConstructionCode
                    , (int)CommonDefine.EstimateDivNo.BeforeMaster);
                // FixedItemCode is compared as a quoted string, using the code that
                // GetEstimateTotalSeqNo returns for ToTal1.
                sPrimaryKeyString += string.Format(" AND FixedItemCode = '{0}'"
                    , CommonDefine.GetEstimateTotalSeqNo(CommonDefine.EstimateTotalSeqNo.ToTal1));

                // 見積基本情報の取得
                EstimateData clsDat = new EstimateData();
                cls.SelectAction(sPrimaryKeyString, ref clsDat, true);

                return (int)(clsDat.PriceValue);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                   , CommonMotions.GetMethodName(1), e.Message);

                return 0;
            }
            finally
            {
                cls.close();
                cls = null;
            }
        }
        #endregion

        #region 入力完了状態処理
        /// <summary>
        /// 入力完了状態Button制御処理
        /// </summary>
        /// <history>
        /// 2017/12/04 ver1.00
        /// </history>
        private void SetComplateButtonStyle()
        {
            // Puts the screen into its completed look. The label shows the second string in white
            // on black, both buttons are hidden, and the label grows from its saved width by the
            // complete button's width.
            try
            {
                lblComplate.Text = s_ComplateString[1];
                lblComplate.BackColor = Color.Black;
                lblComplate.ForeColor = Color.White;
                btnComplate.Visible = false;
                btnRestore.Visible = false;
                lblComplate.Width = m_DspLableSize;
                lblComplate.Width += btnComplate.Width;

                // This is the same SeeModeLock(false) call that InitFormLoad uses for the edit
                // lock.
                SeeModeLock(false);

                // 管理者の場合
                int iIndex = 0;
                // Users whose security rank equals the first SecurityRankList entry get the
                // restore button back, and the label shrinks by its width. For example, a saved
                // width of 200 with buttons of 80 and 60 gives 280, or 220 for that rank.
                if (CommonMotions.LoginUserSecurity.SecRank
                    == CommonDefine.SecurityRankList[iIndex].Key)
                {
                    lblComplate.Width -= btnRestore.Width;
                    btnRestore.Visible = true;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 入力完了処理
        /// </summary>
        /// <history>
        /// 2017/12/04 ver1.00
        /// </history>
        private void SetInputComplate()
        {
            try
            {
                DialogResult result = MessageBox.Show("工事予算書データを更新し入力済にします、よろしいでしょうか？", "入力完了確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Any answer but Yes leaves the ledger untouched.
                if (result != DialogResult.Yes)
                {
                    return;
                }

                // 入力済みにする処理
                SetComplateButtonStyle();

                // The style is switched first. RowAllCalcPayResult then runs before
                // DataEntryProcess(false), so the write sees the recalculated rows.
                RowAllCalcPayResult();

                // データベースに書き込む処理
                if (!DataEntryProcess(false))
                {
                    // A failed write returns before the completion date is touched.
                    return;
                }

                // 台帳入力完了日が未設定の場合のみ設定する
                if (m_ConstructionBaseInfo.LedgerComplateDate == DateTime.MinValue)
                {
                    // The date is written only while unset, so after a restore answered No, a
                    // later completion keeps the original date.
                    ClsChangeBaseInfoData.SetLedgerComplateDate(m_ConstructionCode, DateTime.Now);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 入力完了復帰処理
        /// </summary>
        /// <history>
        /// 2017/12/04 ver1.00
        /// </history>
        private void SetComplateRestore()
        {
            // The data access object is created before the try, so the finally block closes it on
            // every path, including both early returns.
            IOConstructionLedger cls
                = new IOConstructionLedger();

            try
            {
                DialogResult result = MessageBox.Show("工事予算書データを入力完了から復帰させます、よろしいでしょうか？", "完了復帰確認",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                {
                    return;
                }

                // 復帰更新
                cls.UpdateFeild(m_ConstructionCode
                    , 16
                    , 0, true);

                // UpdateFeild has already written 0 to the ledger field selected by 16, so either
                // answer leaves the ledger reopened. Yes also clears the base record's completion
                // date, and No keeps it.
                result = MessageBox.Show("工事情報の台帳入力完了日をクリアしますか？\r\n"
                    + "　※台帳を永続的に復活させるには「はい」を、\r\n"
                    + "　一時的に入力できるようにするには「いいえ」を選択してください。",
                        "完了復帰確認",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    return;
                }


                // DateTime.MinValue is the unset value that SetInputComplate checks, so the next
                // completion records a new date.
                ClsChangeBaseInfoData.SetLedgerComplateDate(m_ConstructionCode, DateTime.MinValue);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                cls.close();
                cls = null;
            }
        }

        #endregion

    }
}
