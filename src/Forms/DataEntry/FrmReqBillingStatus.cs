/*
 * Lists invoiced billings for one period in a grid, filtered by department, person and the login
 * user's security range, and hands a chosen invoice number to the next process. Load sets up the
 * period spinner and the department and person combos, lays out the filters by security range,
 * restores filters saved in the ClsExcute parameter slot, and runs DataDisplay. DataDisplay builds
 * the SQL through CreateInitSQL (adding the department, person and security fragments), reads it,
 * and lets SetToGridData merge consecutive rows of one invoice. Filter events re-run DataDisplay,
 * and each combo rebuild detaches its TextChanged handler while it repopulates so the rebuild does
 * not query. A double-click saves filters, scroll and sort into the slot, pushes the invoice
 * number to the next process and closes with m_CloseingProcessOff set, so FormClosing skips
 * ClsExcute.BackProcess.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Linq;

using log4net;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求書発送状況確認画面
    /// </summary>
    public partial class FrmReqBillingStatus : Form
    {
        #region メンバ
        /// <summary>
        /// Logger named after this form's type; every catch block below writes its exception
        /// message here and carries on without rethrowing, so failures surface only in the log.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Highlight colors painted onto every cell of the current row by SelectRowChangeColor;
        /// DefaultRowChangeColor puts the row's normal colors back when the selection moves.
        /// </summary>
        private static Color s_RowSelectBackColor = Color.Blue;
        private static Color s_RowSelectForeColor = Color.White;

        /// <summary>
        /// Passed to ClsExcute.NextProcess in SubProcessExecute to pick the process started after a
        /// double-click; exposed through ExecuteFlg.
        /// </summary>
        private int m_ExecuteFlg = 0;               // 押下したボタン
        private bool m_DataAddtionButton = false;   // 追加ボタン状態
        /// <summary>
        /// While false, a close runs ClsExcute.BackProcess in FormClosing; SubProcessExecute sets
        /// it to true just before closing so FormClosing returns without calling BackProcess.
        /// </summary>
        private bool m_CloseingProcessOff = false;  // 画面遷移なし

        /// <summary>
        /// Column widths captured once by InitDisplayStyle during Load; every resize starts from
        /// these base widths, so widths do not pile up adjustments across repeated maximize and
        /// restore.
        /// </summary>
        private int[] m_CellSize;           // グリッドの表示セルサイズ保管
        private int m_FormWidthSize;        // 自画面の表示サイズ保管
        /// <summary>
        /// Grid width at Load, the reference that CellSizeChangesWhenChangingScreenSize measures a
        /// maximized grid against.
        /// </summary>
        private int m_GridWidthSize;        // グリッドの表示サイズ保管

        /// <summary>
        /// Non-null while the help window is open; btnHelp_Click refuses to open a second one, and
        /// FrmHelp_FormClosed disposes it and resets the field to null.
        /// </summary>
        private FrmHelp helpfrm = null;     // Formオブジェクト

        /// <summary>
        /// 押下したボタンの種別
        /// </summary>
        public int ExecuteFlg
        {
            get
            {
                return m_ExecuteFlg;
            }
            set
            {
                m_ExecuteFlg = value;
            }
        }

        /// <summary>
        /// 画面の追加ボタンを使用可能状態かを返す
        /// true:使用可能 false:使用不可
        /// </summary>
        public bool DataAddtionButton
        {
            get
            {
                return m_DataAddtionButton;
            }
            set
            {
                m_DataAddtionButton = value;
            }
        }

        /// <summary>
        /// 請求分割フラグ
        /// -1:制限なし 0:請求分割しない 1:請求分割する
        /// </summary>
        public int BillingSplitFlg
        {
            get
            {
                return m_BillingSplitFlg;
            }
            set
            {
                m_BillingSplitFlg = value;
            }
        }
        /// <summary>
        /// Backing field for BillingSplitFlg; CreateInitSQL adds a B.BillingSplitFlg condition only
        /// when this is 0 or more, so with the default -1 no split condition is added to the query.
        /// </summary>
        private int m_BillingSplitFlg = -1;
        
        /// <summary>
        /// Index of the row currently painted with the highlight colors, or -1 when none;
        /// dgvMaster_SelectionChanged repaints this row to its default colors before highlighting
        /// the new current row.
        /// </summary>
        private int m_BeforeGridRow = -1;   // 選択行(変更前)

        /// <summary>
        /// 表示グリッド用の列名挙列型
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// No
            /// </summary>
            No,
            /// <summary>
            /// 請求月
            /// </summary>
            RequestMonth,
            /// <summary>
            /// 部署名
            /// </summary>
            ConstructionDepartment,
            /// <summary>
            /// 担当者
            /// </summary>
            ConstructionPerson,
            /// <summary>
            /// 宛書
            /// </summary>
            OrdersName,
            /// <summary>
            /// 請求金額
            /// </summary>
            RequestValue,
            /// <summary>
            /// 工事名
            /// </summary>
            ConstructionName, ConstructionCode,
            /// <summary>
            /// 承認日
            /// </summary>
            ApprovalDate,
            /// <summary>
            /// 印刷日
            /// </summary>
            PrintOutDate,
            /// <summary>
            /// 郵送日
            /// </summary>
            MailingDate,
            /// <summary>
            /// 受付番号
            /// </summary>
            OrderNo, InvoiceNo
        };

        /// <summary>
        /// SQLで取得したデータの配列挙列
        /// </summary>
        private enum GetData
        {
            /// <summary>
            /// 請求月
            /// </summary>
            REQUESTMONTH,
            /// <summary>
            /// 請求書番号
            /// </summary>
            INVOICENO,
            /// <summary>
            /// 請求名称
            /// </summary>
            REQUESTNAME,
            /// <summary>
            /// 請求番号
            /// </summary>
            REQUESTNO,
            /// <summary>
            /// 得意先区分
            /// </summary>
            ORDERERCOTEGORY,
            /// <summary>
            /// 得意先コード
            /// </summary>
            ORDERERSCODE,
            /// <summary>
            /// 得意先名称1
            /// </summary>
            ORDERERSNAME1,
            /// <summary>
            /// 得意先名称2
            /// </summary>
            ORDERERSNAME2,
            /// <summary>
            /// 工事タイトル名
            /// </summary>
            CONSTRUCTIONNAME,
            /// <summary>
            /// 請求日
            /// </summary>
            REQUESTDATE,
            /// <summary>
            /// 請求書金額
            /// </summary>
            TOTALAMOUNT,
            /// <summary>
            /// 請求金額
            /// </summary>
            REQUESTAMOUNT,
            /// <summary>
            /// 工事番号
            /// </summary>
            MAINCONSTRUCTIONCODE,
            /// <summary>
            /// 部署コード
            /// </summary>
            DEPARTMENTCODE,
            /// <summary>
            /// 部署名
            /// </summary>
            DEPARTMENTSTRING,
            /// <summary>
            /// 担当者コード
            /// </summary>
            PERSONCODE,
            /// <summary>
            /// 担当者名
            /// </summary>
            PERSONNAME,
            /// <summary>
            /// 受付番号
            /// </summary>
            ORDERNO,
            /// <summary>
            /// 請求承認日
            /// </summary>
            APPROVALDATE,
            /// <summary>
            /// 郵送日
            /// </summary>
            SENDDATE
        };
        #endregion

        #region 画面起動・終了メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmReqBillingStatus()
        {
            // Builds the controls only; all database work and filter setup run from
            // FrmReqBillingStatus_Load.
            InitializeComponent();
        }
        /// <summary>
        /// 終了処理
        /// </summary>
        ~FrmReqBillingStatus()
        {
            // Requests a full collection when the form is finalized; the try/catch keeps an
            // exception from escaping the finalizer thread, where an unhandled exception would end
            // the process.
            try
            {
                //ガーベージコレクションを呼び出す
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面クローズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReqPayStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 画面遷移しない場合
            if (m_CloseingProcessOff)
            { return; }

            // Runs for every close except the one SubProcessExecute starts (End button, title-bar
            // close, Alt+F4), since only SubProcessExecute sets m_CloseingProcessOff to true.
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// 終了ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Clears the flag before closing so FormClosing takes the BackProcess path.
            m_CloseingProcessOff = false;
            this.Close();
        }

        /// <summary>
        /// 最新状態に更新ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataUpDate_Click(object sender, EventArgs e)
        {
            // Re-runs the query with the current filters; DataDisplay clears the grid, refills it
            // and pads it with blank rows.
            DataDisplay();
        }

        /// <summary>
        /// フォーム ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReqBillingStatus_Load(object sender, EventArgs e)
        {
            // The order matters: the spinner gets its range and value first because both combo
            // queries take the period, the combos are filled before InitDepPersonCode restores
            // saved selections into them, and InitDataLoad then runs the first query with those
            // selections.
            SetInitnumUDConstPro();
            SetcmbDepartment();
            SetcmbPersons();
            InitCombBox();

            // Captures the base column widths and checks radioButton2 before any resize or query,
            // so the first query matches department and person on the construction side.
            InitDisplayStyle();
            InitDepPersonCode();
            // Fills the grid and reapplies a saved scroll position, selected row and sort from the
            // current parameter slot.
            InitDataLoad();

            // Attached last, so checking radioButton2 during Load does not trigger an extra query
            // through radioButton_CheckedChanged.
            SetControlEvent();
        }

        /// <summary>
        /// グリッドセルダブルクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // ヘッダなら抜ける
            if (e.RowIndex < 0)
            { return; }

            // 明細がなければ抜ける
            if (dgvMaster.RowCount == 0)
            { return; }

            // キーがなければ抜ける
            if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.InvoiceNo].Value))
            { return; }

            // The hidden last column holds the invoice number; blank separator and padding rows
            // have no value there and were turned away by the blank check above.
            int nCurNo = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.InvoiceNo].Value);

            SubProcessExecute(nCurNo);
        }

        /// <summary>
        /// 画面のＫｅｙダウン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionBaseInfoList_KeyDown(object sender, KeyEventArgs e)
        {
            // Ｅｎｔｅｒキーが押されたとき、ＴａｂキーまたはＳｈｉｆｔ＋Ｔａｂキーが押されたと見なします
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control)
            {
                // Moves focus to the next control, or the previous one with Shift held; this works
                // because KeyPreview is set in InitializeComponent, letting the form see keys
                // before the focused control does.
                this.ProcessTabKey(!e.Shift);

                // ビープ音を消す
                e.Handled = true;
                // Marking the key handled and suppressed stops the Enter from also reaching the
                // focused control.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// 選択行変更時の色変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewEX dgv = dgvMaster;
            DataGridViewRow row = dgv.CurrentRow;

            // The previous highlight is removed first; otherwise every visited row would keep the
            // blue per-cell style, since cell styles override the grid's row defaults.
            if (0 <= m_BeforeGridRow)
            {
                // 変更前行の色戻し
                DefaultRowChangeColor(m_BeforeGridRow);
            }

            // With no current row (for example an empty or just-cleared grid) the index is reset
            // to -1, so the next change does not repaint a row that may no longer exist.
            if (row == null)
            {
                m_BeforeGridRow = -1;
                return;
            }

            m_BeforeGridRow = row.Index;

            SelectRowChangeColor(m_BeforeGridRow);
        }
        /// <summary>
        /// コントロールＴＥＸＴ変更イベント 受注期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            // The department list is queried for the chosen period, so it is rebuilt first, then
            // the person list that depends on the department, then the grid.
            SetcmbDepartment();
            SetcmbPersons();
            DataDisplay();
        }

        /// <summary>
        /// コントロールＴＥＸＴ変更イベント 部署名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            // A new department narrows the person list before the grid is queried with both
            // filters.
            SetcmbPersons();
            DataDisplay();
        }
        
        /// <summary>
        /// コントロールＴＥＸＴ変更イベント 担当者
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            // SetPerosonToDepartment may fill in the chosen person's department; when its lookup
            // fails or finds no row it returns false and the grid is left as it was.
            if (!SetPerosonToDepartment()) { return; }
            DataDisplay();
        }

        /// <summary>
        /// コントロールＴＥＸＴ変更イベント ラジオボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The checked radio decides whether CreateInitSQL matches department and person on the
            // sales side or on the construction side.
            DataDisplay();
        }
        /// <summary>
        /// フォームサイズ変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReqPayStatus_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing leaves the columns alone; maximizing spreads the extra grid width over
            // the columns, and returning to Normal restores the widths recorded at Load.
            if (WindowState != FormWindowState.Minimized)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    CellSizeChangesWhenChangingScreenSize(false);
                }
                else if (WindowState == FormWindowState.Normal)
                {
                    CellSizeChangesWhenChangingScreenSize(true);
                }
            }
        }

        /// <summary>
        /// グリッドマウス離しイベント
        /// 選択セル合計計算処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The cast expects a DataGridViewEX; dgvMaster is the only grid wired to this
                // handler in InitializeComponent.
                DataGridViewEX sendDgv = (DataGridViewEX)sender;

                // 合計計算字の画面表面を消去
                lblCellTotal.Text = string.Empty;

                // 選択したデータの合計値を求める
                Double dCalc = 0;
                // nSelCount counts non-blank selected cells and nRealData those that pass
                // chkNumeric; the sum takes every non-blank cell through cnvDouble, while the
                // average divides by nRealData.
                int nSelCount = 0;
                int nRealData = 0;
                foreach (DataGridViewCell cell in sendDgv.SelectedCells)
                {
                    // A cell is counted only when the cell object exists and its value is not
                    // blank, so empty padding and separator cells add nothing.
                    if (!CommonMotions.chkObjectIsNull(sendDgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex]))
                    {
                        if (!CommonMotions.chkCellBlank(sendDgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value))
                        {
                            nSelCount++;
                            dCalc += CommonMotions.cnvDouble(sendDgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value);
                            if (CommonMotions.chkNumeric(sendDgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value, false))
                            {
                                nRealData++;
                            }
                        }
                    }
                }

                // 選択したセルが二つ未満なら終了
                if (nSelCount <= 1)
                { return; }

                // 0なら終了
                if (dCalc == 0)
                { return; }

                // 数値以外なら終了
                if (nRealData == 0)
                { return; }


                // With no fractional part the total uses "#,#", so 12345 shows as "12,345"; the
                // exits above keep a zero total from reaching this format, which would render it
                // as an empty string.
                string strCalcTotal = CommonMotions.cnvTruncate(dCalc).ToString("#,#");
                // A fractional total switches to two decimals, so 1234.5 becomes "1,234.50".
                if ((dCalc - Math.Floor(dCalc)) != 0)
                {
                    strCalcTotal = dCalc.ToString("#,#.00");
                }

                // The format takes the truncated average, the cell count and the total in that
                // order; selecting the No cells 3 and 4 gives average 3 (3.5 truncated), count 2
                // and total 7.
                string strCalc = string.Format(ProcessManagement.Common.CommonDefine.s_CalculateCellFormat, 
                    CommonMotions.cnvTruncate(dCalc / nRealData).ToString("#,#"), nSelCount.ToString("#,#"), 
                    strCalcTotal);

                // 平均値と選択セル数と合計値を表示
                lblCellTotal.Text = strCalc;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 　HELPボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // 参照画面が残っていたら何もしない
                if (helpfrm != null)
                    return;

                // 参照画面のローカルインスタンス化
                helpfrm = new FrmHelp();
                // Hooking FormClosed lets FrmHelp_FormClosed dispose the window and clear helpfrm,
                // which is what allows the help to be opened again later.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);

                // ProcessNo is set before Show; Show(this) makes the help an owned, modeless
                // window that stays above this form without blocking it.
                helpfrm.ProcessNo = 41;
                // 子ウィンドウとして参照画面表示
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On failure the half-built window is disposed and the field cleared, so the next
                // click can try again instead of stopping at the open-window check.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプ画面 クローズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clearing the field re-enables btnHelp_Click; Activate returns focus to this form
                // once the help window is gone.
                helpfrm.Dispose();
                helpfrm = null;

                //ガーベージコレクションを呼び出す
                System.GC.Collect();

                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 定義メソッド(Initialize Components)
        /// <summary>
        /// 使用するコントローラの定義
        /// </summary>
        private void SetControlEvent()
        {
            try
            {
                this.numUDConstPro.ValueChanged += new EventHandler(this.numUDConstPro_ValueChanged);
                // radioButton2 gets no handler of its own: both radios sit in groupBox1, so
                // checking either one changes radioButton1.Checked and this single handler covers
                // both.
                this.radioButton1.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 次画面処理
        /// </summary>
        private void SubProcessExecute(int nInvoiceNo = 0)
        {
            // The IO object is closed in the finally block on every path, including the early
            // return for invoice zero.
            ProcessManagement.DB.IOAccess.IOConstructionBaseInfo clsIoAcess = new ProcessManagement.DB.IOAccess.IOConstructionBaseInfo();

            try
            {
                // Zero is the default argument and is treated as no invoice to open.
                if (0 == nInvoiceNo)
                { return; }

                DataGridViewEX dgvEx = this.dgvMaster;
                // Save layout read back on return: StringSaveParameter[0] is the period;
                // BoolSaveParameter[0] exists only when radioButton2 is checked; IntSaveParameter
                // holds department [0], person [1], first displayed row [2], current row [3] and,
                // when sorted, column [4] and order [5]. InitDepPersonCode and InitDataLoad read
                // these same indexes, so the push order must stay as it is.
                int nParameterPoint = ClsExcute.GetNowProcessPoint();

                // 次起動プロセスを設定する
                ClsExcute.ClearSaveParameter(nParameterPoint);
                ClsExcute.ProcControlPara[nParameterPoint].StringSaveParameter.Add(numUDConstPro.Value.ToString());

                // When radioButton1 is checked nothing is pushed, so on return BoolSaveParameter
                // is empty and the form keeps radioButton2 checked as InitDisplayStyle set it.
                if (radioButton2.Checked)
                {
                    // 選択パラメータ格納
                    ClsExcute.ProcControlPara[nParameterPoint].BoolSaveParameter.Add(true);
                }
                // 選択パラメータ格納
                ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Add(CommonMotions.cnvInt(cmbDepartment.SelectedValue));
                ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Add(CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue));
                // スクロール行、アクティブ行
                ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Add(dgvEx.FirstDisplayedScrollingRowIndex);
                // The double-clicked row is the current row, so this index is what InitDataLoad
                // selects again on return.
                int nCurrentRow = dgvEx.CurrentRow.Index;
                ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Add(nCurrentRow);

                // ソートしている場合
                if (null != dgvEx.SortedColumn)
                {
                    // ソートされた列と方向のパラメータ格納
                    ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Add(dgvEx.SortedColumn.Index);
                    // SortOrder is stored as its enum number (Ascending 1, Descending 2);
                    // InitDataLoad maps 1 back to ascending and any other value to descending.
                    ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Add((int)dgvEx.SortOrder);
                }

                // NextProcess returns the slot of the following process; the invoice number goes
                // into that slot's exec parameters, not into this form's save slot.
                nParameterPoint = ClsExcute.NextProcess(m_ExecuteFlg);

                // BrowseProcessと共通化のため値のBoolは使用しないが、Indexに合わせるため格納する
                ClsExcute.ProcControlPara[nParameterPoint].IntExecParameter.Add(nInvoiceNo);
                ClsExcute.ProcControlPara[nParameterPoint].BoolExecParameter.Add(true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Setting m_CloseingProcessOff before Close makes FormClosing return early, so
                // this close skips ClsExcute.BackProcess.
                clsIoAcess.close();
                clsIoAcess = null;
                // 画面遷移なしとする
                m_CloseingProcessOff = true;
                // 画面クローズで起動
                this.Close();
            }
        }

        /// <summary>
        /// いろいろの条件を付け加えてＳＱＬを作る
        /// 
        /// </summary>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            try
            {
                // Indexes into CommonDefine.SecurityRangeList; a range applies when
                // LoginUserSecurity.SecRange equals that entry's Key.
                const int SecRangeOne = 0;
                const int SecRangeTwo = 1;
                const int SecRangeThree = 2;
                const int SecRangeFour = 3;

                // Status keys are looked up by their label in CommonDefine.ProjectsStatus; the
                // conditions below compare B.ConstructionStatusFlg with these keys, so the >=
                // tests depend on how the keys are ordered.
                int nStatusBeforeRequestEntry = Enumerable.First(ProcessManagement.Common.CommonDefine.ProjectsStatus, x => x.Value.Equals("見積提出")).Key;
                int nStatusTransferConstruction = Enumerable.First(ProcessManagement.Common.CommonDefine.ProjectsStatus, x => x.Value.Equals("部署引継")).Key;

                // 担当者が管理権限でなければ条件を加える
                if (CommonMotions.LoginUserData.PersonCode != ProcessManagement.Common.CommonDefine.AdminCode)
                {
                    // The admin code and the first security range add no condition, so those users
                    // see every row the other filters allow.
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[SecRangeOne].Key)
                    {
                        if ((CommonMotions.LoginUserSecurity.SecRange == ProcessManagement.Common.CommonDefine.SecurityRangeList[SecRangeTwo].Key) ||
                            (CommonMotions.LoginUserSecurity.SecRange == ProcessManagement.Common.CommonDefine.SecurityRangeList[SecRangeThree].Key))
                        {
                            // For the second and third ranges a row is visible when the user, or a
                            // department the user belongs to in PERSONDEPARTMENTMASTER, is on the
                            // sales side; or, once the status reaches nStatusBeforeRequestEntry,
                            // is the construction person, sub person or instructor; or when such a
                            // row has no construction person; or when the status equals
                            // nStatusTransferConstruction and TransferConstruction is the user's
                            // department.
                            strSQL.Append(" And (");
                            strSQL.AppendFormat("(B.SalesPersonCode = {0}", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("    Or B.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                            strSQL.AppendFormat("                   WHERE A1.PERSONCODE = {0}))", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (B.ConstructionStatusFlg >= {0}", nStatusBeforeRequestEntry);
                            strSQL.Append(" And (");
                            strSQL.AppendFormat("(B.ConstructionPersonCode = {0}", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("    Or B.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                            strSQL.AppendFormat("                    WHERE A2.PERSONCODE = {0}))", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (B.CONSTRSUBPERSONCODE = {0}", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("        Or B.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
                            strSQL.AppendFormat("                          WHERE A3.PERSONCODE = {0}))", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (B.ConstructionInstructor = {0}", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("        Or B.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                            strSQL.AppendFormat("                          WHERE A4.PERSONCODE = {0}))", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("))");
                            strSQL.AppendFormat(" Or (B.ConstructionStatusFlg >= {0} And B.ConstructionPersonCode = 0)", nStatusBeforeRequestEntry);
                            strSQL.AppendFormat(" Or (B.ConstructionStatusFlg = {0}", nStatusTransferConstruction);
                            strSQL.AppendFormat(" And B.TransferConstruction = {0}))", ProcessManagement.Common.CommonMotions.LoginUserData.DepartmentCode);
                        }
                        else if (CommonMotions.LoginUserSecurity.SecRange == ProcessManagement.Common.CommonDefine.SecurityRangeList[SecRangeFour].Key)
                        {
                            // The fourth range uses only the user's own person code, with no
                            // department membership, and its status test is strictly greater than
                            // nStatusBeforeRequestEntry instead of greater or equal.
                            strSQL.AppendFormat(" And (B.SalesPersonCode = {0}", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (B.ConstructionStatusFlg > {0}", nStatusBeforeRequestEntry);
                            strSQL.AppendFormat(" And (B.ConstructionPersonCode = {0}", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or B.CONSTRSUBPERSONCODE = {0}", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or B.ConstructionInstructor = {0})))", ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode); 
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the message together with the SQL built so far; the caller still appends
                // whatever the builder holds.
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        /// <summary>
        /// 指定の担当者に所属する部署コードとデータを検索する用の部署名を返す
        /// </summary>
        private string GetPersonString()
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // Zero, the key of the blank combo item, means no person filter.
                int workPeronCode = GetConstructionPersonCode();
                if (workPeronCode == 0)
                {
                    return sb.ToString();
                }

                // The radios are hidden only for the fourth security range, and then no person
                // condition is added; otherwise radioButton1 matches the sales person and
                // radioButton2 any of construction person, sub person or instructor.
                if (radioButton1.Visible)
                {
                    if (radioButton1.Checked)
                    {
                        sb.AppendFormat(" AND B.SalesPersonCode = {0}", workPeronCode);
                    }
                    else
                    {
                        sb.AppendFormat(" AND (B.ConstructionPersonCode = {0} OR B.ConstrSubPersonCode = {0} OR B.ConstructionInstructor = {0})", workPeronCode);
                    }
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 指定部署のコードとデータを検索する用の部署名を返す
        /// </summary>
        private string GetDepartmentString()
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // GetDepartmentCode returns zero for the blank item and for users whose rank may
                // not choose a department, and then no department condition is added.
                int nDeptCode = GetDepartmentCode();
                if (nDeptCode == 0)
                {
                    return sb.ToString();
                }

                // The department name goes into a quoted SQL literal, so backslashes and single
                // quotes are both doubled; for example A'B\C becomes A''B\\C.
                string workDeptName = cmbDepartment.Text.Replace("\\", "\\\\").Replace("'", "''");
                    
                int nPersonCode = GetConstructionPersonCode();
                bool bPerson = false;
                if (nPersonCode != 0)
                {
                    bPerson = true;
                }

                // With a person chosen and the department combo visible, only the side picked by
                // the radios is tested (D for sales, E for construction); otherwise a row matches
                // when either side's department code and stored name equal the selection.
                if (bPerson && cmbDepartment.Visible)
                {
                    if (radioButton1.Checked)
                    {
                        // The name compared comes from a constructionbaseinfodetail row of each
                        // construction (DetailNo 101 for D, 102 for E), so a row whose stored name
                        // differs from the combo text is excluded even when the code matches.
                        sb.AppendFormat(" AND (D.DEPARTMENTCODE = {0} And D.DEPARTMENTNAME = '{1}')", nDeptCode, workDeptName);
                    }
                    else
                    {
                        sb.AppendFormat(" AND (E.DEPARTMENTCODE = {0} And E.DEPARTMENTNAME = '{1}')", nDeptCode, workDeptName);
                    }
                }
                else
                {
                    sb.AppendFormat(" AND ((D.DEPARTMENTCODE = {0} And D.DEPARTMENTNAME = '{1}')", nDeptCode, workDeptName);
                    sb.AppendFormat(" OR (E.DEPARTMENTCODE = {0} And E.DEPARTMENTNAME = '{1}'))", nDeptCode, workDeptName);
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 検索する为のSQLを返す
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateInitSQL(ref StringBuilder strSQL)
        {
            string strSQL2 = "";
            try
            {
                // Detail row number joined as J below; its DetailString fills the
                // construction-name column.
                const int nCompletionCode = 2;

                // Keys are looked up by label: nNonOrder is the status excluded in the WHERE
                // clause, nApproval selects which processapproval rows are joined as F.
                int nNonOrder = Enumerable.First(ProcessManagement.Common.CommonDefine.ProjectsStatus, x => x.Value.Equals("非 受 注")).Key;
                int nApproval = Enumerable.First(ProcessManagement.Common.ClsExcute.AppovalList, x => x.Value.Equals("請求承認")).Key;

                // 担当者情報を取得する為のセキュリティ対応SQLを作る
                System.Text.StringBuilder sbSecuritySQL = new System.Text.StringBuilder();
                // Built first but appended after the department and person conditions, where its
                // leading And continues the WHERE clause.
                CreateSecuritySQL(ref sbSecuritySQL);

                // The select order defines the GetData indexes that SetToGridData reads through
                // (int)GetData casts; adding or moving a column here means changing that enum to
                // match.
                strSQL.Append("select");
                strSQL.Append(" H.REQUESTMONTH");                               // 0   GetData.REQUESTMONTH
                strSQL.Append(", H.INVOICENO");                                 // 1   GetData.INVOICENO
                strSQL.Append(", H.REQUESTNAME");                               // 2   GetData.REQUESTNAME
                strSQL.Append(", A.REQUESTNO");                                 // 3   GetData.REQUESTNO
                strSQL.Append(", C.OrderCotegory");                             // 4   GetData.ORDERERCOTEGORY
                strSQL.Append(", C.OrderersCode");                              // 5   GetData.ORDERERSCODE
                strSQL.Append(", C.OrderersName1");                             // 6   GetData.ORDERERSNAME1
                strSQL.Append(", C.OrderersName2");                             // 7   GetData.ORDERERSNAME2
                strSQL.Append(", J.DetailString");                              // 8   GetData.CONSTRUCTIONNAME  
                // A null date is replaced by DateTime.MinValue's text; SetToGridData leaves a date
                // cell blank when the value converts to DateTime.MinValue's date.
                strSQL.AppendFormat(", DATE_FORMAT(IFNULL(H.REQUESTDATE, '{0}'), '%Y/%m/%d')", DateTime.MinValue);
                                                                                // 9   GetData.REQUESTDATE       請求日
                strSQL.Append(", (H.TOTALAMOUNT - H.TAXAMOUNT)");               // 10  GetData.TOTALAMOUNT       請求金額(請求書の合計額から消費税を引く)
                strSQL.Append(", G.REQUESTAMOUNT");                             // 11  GetData.REQUESTAMOUNT     請求金額(請求本体の金額)
                strSQL.Append(", A.MAINCONSTRUCTIONCODE");                      // 12  GetData.MAINCONSTRUCTIONCODE
                strSQL.Append(", E.DepartmentCode");                            // 13  GetData.DEPARTMENTCODE
                strSQL.Append(", E.DEPARTMENTNAME");                            // 14  GetData.DEPARTMENTSTRING
                strSQL.Append(", E.PersonCode");                                // 15  GetData.PERSONCODE
                strSQL.Append(", E.PersonName");                                // 16  GetData.PERSONNAME
                strSQL.Append(", F.OrderNo");                                   // 17  GetData.ORDERNO
                strSQL.AppendFormat(", DATE_FORMAT(IFNULL(F.PetitionApprovalDate, '{0}'), '%Y/%m/%d') AS ApprovalDate", DateTime.MinValue);
                                                                                // 18  GetData.APPROVALDATE      請求承認日
                strSQL.AppendFormat(", DATE_FORMAT(IFNULL(I.SendDate, '{0}'), '%Y/%m/%d') AS SendData", DateTime.MinValue);
                                                                                // 19  GetData.SENDDATE          郵送日
                strSQL.Append(" From");
                strSQL.Append(" requestdata AS A");
                strSQL.Append(" LEFT JOIN requesthead AS G");
                strSQL.Append("       ON G.REQUESTNO = A.REQUESTNO");
                strSQL.Append(" LEFT JOIN processapproval AS F");
                strSQL.Append("       ON F.ConstructionCode = A.MAINCONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND F.ApprovalCode = {0}", nApproval);
                strSQL.Append("       AND F.OrderNo = G.ORDERNO");
                strSQL.Append("       AND F.SeqNo = 1");
                strSQL.Append(" LEFT JOIN invoicedata AS H");
                strSQL.Append("       ON H.INVOICENO = G.INVOICENO");
                strSQL.Append(" LEFT JOIN RequestOrderDate AS I");
                strSQL.Append("       ON I.ConstructionCode = A.MAINCONSTRUCTIONCODE");
                strSQL.Append("       AND I.INVOICENO = H.INVOICENO");
                // The comma brings in constructionbaseinfo B without a join condition; the WHERE
                // clause ties it to A through B.ConstructionCode = A.MAINCONSTRUCTIONCODE.
                strSQL.Append(", constructionbaseinfo AS B");
                // An inner join, so a construction without a detail row numbered nCompletionCode
                // is left out of the result.
                strSQL.Append(" INNER JOIN constructionbaseinfodetail AS J");
                strSQL.Append("       ON (J.ConstructionCode = B.ConstructionCode");
                strSQL.AppendFormat(" AND J.DetailNo = {0})", nCompletionCode);
                strSQL.Append(" LEFT JOIN orderersmaster AS C");
                strSQL.Append("       On ( C.OrderCotegory = B.OrderersDivision");
                strSQL.Append("       AND C.OrderersCode = B.OrderersCode)");

                // 部署の指定を考慮してJOINする
                strSQL.Append(" LEFT JOIN (SELECT");
                // Subquery D gives each construction's sales person, sales department code (0 when
                // null) and stored department name, limited to the selected period or year.
                strSQL.Append(" CA.CONSTRUCTIONCODE");
                strSQL.Append(", CA.SALESPERSONCODE As PERSONCODE");
                strSQL.Append(", CB.PERSONNAME As PERSONNAME");
                strSQL.Append(", ifnull(CA.SalesDepCode, 0) As DEPARTMENTCODE");
                strSQL.Append(", ifnull(CD.DetailString, '') As DEPARTMENTNAME");
                strSQL.Append(", ifnull(CB.DISPLAYORDER, 99999) As MANDISPORDER");
                strSQL.Append(", ifnull(CC.DISPLAYORDER, 99999) As DEPDISPORDER");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO CA");
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER CB");
                strSQL.Append("      ON CA.SALESPERSONCODE = CB.PERSONCODE");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER CC");
                strSQL.Append("      ON CA.SalesDepCode = CC.DEPARTMENTCODE");
                strSQL.Append(" LEFT JOIN constructionbaseinfodetail As CD");
                strSQL.Append("      ON CD.ConstructionCode = CA.ConstructionCode");
                strSQL.AppendFormat(" And CD.DetailNo = {0}", 101);
                // BasePeriodYear picks the column numUDConstPro is compared with
                // (CONSTRUCTIONPERIOD or ConstructionYear); the same choice is repeated for D, E
                // and B, and the three must agree.
                if (ProcessManagement.Common.CommonMotions.BasePeriodYear())
                {
                    // 受注期
                    strSQL.AppendFormat(" WHERE CA.CONSTRUCTIONPERIOD = {0}) As D", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" WHERE CA.ConstructionYear = {0}) As D", numUDConstPro.Value);
                }
                strSQL.Append(" ON B.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE");
                strSQL.Append(" LEFT JOIN (SELECT");
                // Subquery E mirrors D for the construction person and construction department;
                // the grid's department and person columns come from E.
                strSQL.Append(" DA.CONSTRUCTIONCODE");
                strSQL.Append(", DA.CONSTRUCTIONPERSONCODE PERSONCODE");
                strSQL.Append(", DB.PERSONNAME PERSONNAME");
                strSQL.Append(", ifnull(DA.ConstrDepCode, 0) As DEPARTMENTCODE");
                strSQL.Append(", ifnull(DD.DetailString, '') As DEPARTMENTNAME");
                strSQL.Append(", ifnull(DB.DISPLAYORDER, 99999) As MANDISPORDER");
                strSQL.Append(", ifnull(DC.DISPLAYORDER, 99999) As DEPDISPORDER");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO DA");
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER DB");
                strSQL.Append("      ON DA.CONSTRUCTIONPERSONCODE = DB.PERSONCODE");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DC");
                strSQL.Append("      ON DA.ConstrDepCode = DC.DEPARTMENTCODE");
                strSQL.Append(" LEFT JOIN constructionbaseinfodetail As DD");
                strSQL.Append("      ON DD.ConstructionCode = DA.ConstructionCode");
                strSQL.AppendFormat(" And DD.DetailNo = {0}", 102);
                if (ProcessManagement.Common.CommonMotions.BasePeriodYear())
                {
                    // 受注期
                    strSQL.AppendFormat(" WHERE DA.CONSTRUCTIONPERIOD = {0}) As E", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" WHERE DA.ConstructionYear = {0}) As E", numUDConstPro.Value);
                }
                strSQL.Append(" ON B.CONSTRUCTIONCODE = E.CONSTRUCTIONCODE");

                strSQL.Append(" WHERE");
                strSQL.Append(" (B.ConstructionCode = A.MAINCONSTRUCTIONCODE");
                if (ProcessManagement.Common.CommonMotions.BasePeriodYear())
                {
                    // 受注期
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }

                // 分割フラグ 外部からの指定を条件とする
                if (0 <= m_BillingSplitFlg)
                {
                    strSQL.AppendFormat(" AND B.BillingSplitFlg = {0}", m_BillingSplitFlg);
                }

                // 非受注物件 以外
                strSQL.AppendFormat(" AND (B.ConstructionStatusFlg != {0}))", nNonOrder);

                // 請求済データ
                strSQL.AppendFormat(" AND H.REQUESTMONTH IS NOT NULL", new object[] {});

                // 部署指定があれば条件文字列をくっつける
                strSQL.Append(GetDepartmentString());

                // 担当者指定があれば条件文字列をくっつける
                strSQL.Append(GetPersonString());

                // セキュリティ対応SQLを付ける
                strSQL.Append(sbSecuritySQL.ToString());

                // "1=1" is a constant leading sort key; the real order is request month, approval
                // date and invoice number, all descending. SetToGridData inserts a blank row when
                // the month changes and merges only consecutive rows of one invoice, so this order
                // decides both.
                strSQL.Append(" ORDER BY 1=1");
                strSQL.Append(", H.REQUESTMONTH DESC");
                strSQL.Append(", ApprovalDate DESC");
                strSQL.Append(", H.INVOICENO DESC");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", ex.Message, strSQL, strSQL2);
            }
        }

        /// <summary>
        /// 取得したデータをグリッドに代入する
        /// </summary>
        /// <param name="arData"></param>
        private void SetToGridData(ArrayList arData)
        {
            try
            {
                #region 変数定義
                DataGridViewEX dgvEx = this.dgvMaster;

                // Row number shown in the No column; blank separator rows do not take a number.
                int nSeqNo = 1;                 // 行番号
                string strCellData = string.Empty;
                string strRow1 = string.Empty;
                string strRow2 = string.Empty;
                string strRow3 = string.Empty;
                string strRow4 = string.Empty;
                // Request month of the previous row; it starts empty so no separator appears
                // before the first month.
                string strRow0 = string.Empty;

                // Invoice number of the row being shown, compared with the following rows to merge
                // them.
                int nInvoiceNo = 0;
                int nConstructionCode = 0;
                int nOrderNo = 1;
                int nKey = 0;

                // Approval, request (print) and mailing dates as text; a slot left null shows as
                // an empty cell.
                string[] strDt = new string[3];
                #endregion

                // 取得データを一行ずつグリッドに追加する
                for (int i = 0; i < arData.Count; i++)
                {
                    object[] arDataValue = (object[])arData[i];

                    strRow2 = CommonMotions.cnvString(arDataValue[(int)GetData.REQUESTNAME]);

                    // 行番号
                    int nCellcnt = nSeqNo++;
                    strRow1 = nCellcnt.ToString();

                    // 空白行を挿入
                    if (strRow0 != CommonMotions.cnvString(arDataValue[(int)GetData.REQUESTMONTH]))
                    {
                        // A blank row separates month groups: months 202404, 202404, 202403 give
                        // data rows 1 and 2, a blank row, then row 3.
                        if (strRow0 != string.Empty)
                        {
                            dgvEx.Rows.Add(1);
                        }
                        strRow0 = CommonMotions.cnvString(arDataValue[(int)GetData.REQUESTMONTH]);
                    }

                    // 請求月 年月で返す
                    strRow3 = CommonMotions.cnvString(arDataValue[(int)GetData.REQUESTMONTH]);
                    // "202404" becomes "2024年04月"; a month shorter than four characters makes
                    // Insert throw, the catch logs it and the remaining rows are not added.
                    strRow3 = strRow3.Insert(4, "年") + "月";

                    strCellData = string.Empty;
                    strCellData = CommonMotions.cnvString(arDataValue[(int)GetData.CONSTRUCTIONNAME]);

                    // 工事番号が違っていたら代入
                    if (nConstructionCode != CommonMotions.cnvInt(arDataValue[(int)GetData.MAINCONSTRUCTIONCODE]))
                    {
                        nConstructionCode = CommonMotions.cnvInt(arDataValue[(int)GetData.MAINCONSTRUCTIONCODE]);
                    }

                    nOrderNo = CommonMotions.cnvInt(arDataValue[(int)GetData.ORDERNO]);

                    // 二回目以降の請求には回数を付加する
                    if (nOrderNo != 1)
                    {
                        // Order numbers other than 1 append a count, so order number 2 turns a
                        // name X into "X [2回目]".
                        strCellData = string.Format("{0} [{1}回目]", strCellData, nOrderNo);
                    }

                    // 日付リスト
                    Array.Clear(strDt, 0, strDt.Length);
                    if (CommonMotions.cnvDate(arDataValue[(int)GetData.APPROVALDATE]).Date != DateTime.MinValue.Date)
                    {
                        // 請求承認日
                        strDt[0] = CommonMotions.cnvDate(arDataValue[(int)GetData.APPROVALDATE]).ToShortDateString();
                    }

                    if (CommonMotions.cnvDate(arDataValue[(int)GetData.REQUESTDATE]).Date != DateTime.MinValue.Date)
                    {
                        // 印刷日
                        strDt[1] = CommonMotions.cnvDate(arDataValue[(int)GetData.REQUESTDATE]).ToShortDateString();
                    }

                    if (CommonMotions.cnvDate(arDataValue[(int)GetData.SENDDATE]).Date != DateTime.MinValue.Date)
                    {
                        // 郵送日
                        strDt[2] = CommonMotions.cnvDate(arDataValue[(int)GetData.SENDDATE]).ToShortDateString();
                    }

                    // The SQL requires a non-null month, so this normally takes each row's invoice
                    // number; an empty month would keep the previous row's number for the merge
                    // below.
                    if (strRow0 != string.Empty)
                    {
                        // 請求書番号を控えておく
                        nInvoiceNo = CommonMotions.cnvInt(arDataValue[(int)GetData.INVOICENO]);
                    }

                    // 同じ請求書に紐づく行は集計する
                    strRow4 = string.Empty;
                    // Starts the total from this row's amount and looks ahead. Trace: amounts 100
                    // and 200 on invoice 10, then 50 on invoice 11; at i=0 the look-ahead adds 200
                    // (total 300), meets invoice 11 at j=2, sets i to 1 and breaks, so the loop's
                    // i++ resumes at invoice 11. When matching rows run to the end of the list, i
                    // jumps to the last index instead.
                    nKey = CommonMotions.cnvInt(arDataValue[(int)GetData.REQUESTAMOUNT]);
                    for (int j = 1; j + i < arData.Count; j++)
                    {
                        // 請求書番号が一致していれば加算する
                        if (CommonMotions.cnvInt(((object[])(arData[i + j]))[(int)GetData.INVOICENO]) == nInvoiceNo)
                        {
                            nKey += CommonMotions.cnvInt(((object[])(arData[i + j]))[(int)GetData.REQUESTAMOUNT]);

                            // 最後まで一致した場合は集計した行を読み飛ばす
                            if (i + j + 1 == arData.Count)
                            {
                                i = i + j;
                                break;
                            }
                        }
                        else
                        {
                            // 請求書番号が不一致になったらループを抜ける
                            i = i + j - 1;
                            break;
                        }
                    }
                    // "#,0" prints at least one digit: 0 shows as "0", 300 as "300" and 1234567 as
                    // "1,234,567".
                    strRow4 = nKey.ToString("#,0");

                    // Values are positional and follow the grid's column order from
                    // InitializeComponent; fields other than the amount come from the first row of
                    // a merged invoice, and the last value is the invoice number
                    // dgvMaster_CellDoubleClick reads through DispColumn.InvoiceNo.
                    dgvEx.Rows.Add(
                        new object[]
                        {
                            strRow1,                                                                // No
                            strRow3,                                                                // 請求月
                            strDt[1],                                                               // 印刷日
                            CommonMotions.cnvString(arDataValue[(int)GetData.DEPARTMENTSTRING]),    // 部署名
                            CommonMotions.cnvString(arDataValue[(int)GetData.PERSONNAME]),          // 担当者名
                            strRow2,                                                                // 宛名
                            strCellData,                                                            // 工事名
                            strRow4,                                                                // 請求金額
                            CommonMotions.cnvInt(arDataValue[(int)GetData.MAINCONSTRUCTIONCODE]),   // 工事番号
                            strDt[0],                                                               // 請求承認日
                            strDt[2],                                                               // 郵送日
                            CommonMotions.cnvInt(arDataValue[(int)GetData.ORDERNO]),                // 受付番号
                            CommonMotions.cnvInt(arDataValue[(int)GetData.INVOICENO])               // 請求書番号
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 画面情報取得メソッド
        /// <summary>
        /// 画面情報をセットする
        /// </summary>
        private void DataDisplay()
        {
            ProcessManagement.DB.IOAccess.IOConstructionBaseInfo clsAccess = new ProcessManagement.DB.IOAccess.IOConstructionBaseInfo();
            try
            {
                // Every column is reset to NotSortable before the reload.
                foreach (DataGridViewColumn dgvc in dgvMaster.Columns)
                {
                    dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                dgvMaster.Rows.Clear();

                StringBuilder strSQL = new StringBuilder();
                CreateInitSQL(ref strSQL);
                ArrayList arData = new ArrayList();
                // If the read fails the grid stays empty apart from the padding added in finally.
                if (clsAccess.ExecuteReader(strSQL.ToString(), ref arData, true))
                {
                    SetToGridData(arData);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                clsAccess.close();
                clsAccess = null;

                // 表示行数が規定の行数になっていなければ、規定の表示行数になるよう行数を増やす
                if (dgvMaster.RowCount < ProcessManagement.Common.CommonDefine.s_MaxInitLineCount)
                {
                    // Runs even after an exception. If s_MaxInitLineCount were 20 and 5 rows were
                    // shown, 15 blank rows are added; these are the rows the double-click check
                    // ignores.
                    dgvMaster.RowCount += ProcessManagement.Common.CommonDefine.s_MaxInitLineCount - dgvMaster.RowCount;
                }
            }
        }

        /// <summary>
        /// 初期データのセット
        /// 自画面かBrowse処理から戻ってきたときに戻ってきた場合に実行する。
        /// </summary>
        private void InitDataLoad()
        {
            try
            {

                DataGridViewEX dgvEx = this.dgvMaster;

                // このタイミングでクリアしても問題ないはず
                dgvEx.Rows.Clear();

                // The slot of the running process; when the form comes back it holds what
                // SubProcessExecute saved.
                int nParameterPoint = ClsExcute.GetNowProcessPoint();

                // データ表示
                DataDisplay();

                // スクロール行、アクティブ行を格納されている場合
                if (ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Count > 3)
                {
                    // スクロール行、アクティブ行を適用する
                    dgvEx.FirstDisplayedScrollingRowIndex = ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter[2];
                    // More than three entries means SubProcessExecute saved department, person,
                    // scroll row and current row, so indexes 2 and 3 exist; a saved row beyond the
                    // new row count throws and the catch skips the rest, including the sort.
                    dgvEx.Rows[ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter[3]].Selected = true;
                }

                // ソートされた列と、方向があれば指定する
                if (ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Count > 4)
                {
                    // SubProcessExecute pushes the sort column and order as a pair, giving six
                    // entries, so [4] and [5] are read together.
                    DataGridViewColumn sortColumn = dgvEx.Columns[ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter[4]];
                    // Saved value 1 (SortOrder.Ascending) restores ascending; any other value
                    // restores descending.
                    System.ComponentModel.ListSortDirection sortDirection = (ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter[5] == 1 ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
                    dgvEx.Sort(sortColumn, sortDirection);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示に使用しているグリッドの列のサイズを取得する
        /// </summary>
        private void InitDisplayStyle()
        {
            // 自画面の表示Widthを設定
            m_FormWidthSize = this.Width;

            DataGridViewEX dgvWork = this.dgvMaster;

            // グリッドの表示Widthを設定
            m_GridWidthSize = dgvWork.Width;

            // グリッドの列数を取得する
            int nColumnCount = dgvWork.ColumnCount;

            // セル表示サイズの配列を作る
            m_CellSize = new int[nColumnCount];

            // グリッドの表示Widthをセットする
            foreach (DataGridViewColumn cmn in dgvWork.Columns)
            {
                // Stores each width by column index, hidden columns included; at the designed
                // sizes the No column is 50 and the addressee column 640.
                m_CellSize[cmn.Index] = cmn.Width;
            }

            // Setting this before SetControlEvent attaches the radio handler means no query runs
            // here.
            radioButton2.Checked = true;
        }

        /// <summary>
        /// 画面サイズ変更時のセルの幅の調整
        /// </summary>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            try
            {
                DataGridViewEX dgvWork = this.dgvMaster;

                // Zero keeps the base widths, which is what a Normal window gets.
                int nUpDown = 0;

                if (!bNormal)
                {
                    // 画面サイズ変更時はセルサイズを調整する
                    int nVisibleCount = 0;
                    int nHideCount = 0;
                    int nHideCellSize = 0;
                    for (int i = 0; i < m_CellSize.Length; i++)
                    {
                        nHideCount += m_CellSize[i];
                        if (dgvWork.Columns[i].Visible)
                        {
                            nVisibleCount++;
                        }
                        else
                        {
                            // Hidden columns' widths are summed separately and taken off the base
                            // grid width before the extra width is shared out.
                            nHideCellSize += m_CellSize[i];
                        }
                    }

                    // 分割を考え丸める
                    nUpDown = (dgvWork.Width - (m_GridWidthSize - nHideCellSize)) / nVisibleCount;
                }

                // Each column gets its base width plus nUpDown, hidden ones included. At the
                // designed sizes (base grid 1260, hidden widths totaling 710, six visible columns)
                // a grid 1900 wide gives nUpDown = (1900 − 550) / 6 = 225 with integer division.
                for (int i = 0; i < dgvWork.ColumnCount; i++)
                {
                    dgvWork.Columns[i].Width = m_CellSize[i] + nUpDown;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 指定の部署コードを取得する
        /// </summary>
        /// <returns></returns>
        private int GetDepartmentCode()
        {
            try
            {
                // Index into CommonDefine.SecurityRankList of the rank that gets no department
                // filter when the combo offers more than the blank item plus one department.
                const int nSecRankThree = 3;
                // コンボボックスの表示項目がある場合、一般の方は全部となる為にコードが取れないようにする
                if (cmbDepartment.Items.Count > 2)
                {
                    // 担当者、所属長、局長権限は選択できないようにする
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[nSecRankThree].Key)
                    {
                        return 0;   // なければ０を返す
                    }
                }

                // コンボボックスの選択値を返す
                return ProcessManagement.Common.CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 指定の担当者コードを取得する
        /// </summary>
        /// <returns></returns>
        private int GetConstructionPersonCode()
        {
            try
            {
                // コンボボックスの選択値を返す
                return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }
        #endregion

        #region コンボボックスに関するメソッド
        /// <summary>
        /// 部署コンボボックス、担当者コンボボックスの初期値を設定
        /// </summary>
        private void InitCombBox()
        {
            try
            {
                // Same SecurityRangeList indexes as CreateSecuritySQL uses.
                const int SecRangeOne = 0;
                const int SecRangeTwo = 1;
                const int SecRangeThree = 2;
                const int SecRangeFour = 3;

                // Admin and the first two ranges see every filter, the third range loses only the
                // department label and combo, the fourth hides all filter controls, and a range
                // matching none of these keeps the layout from InitializeComponent.
                if (ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode == ProcessManagement.Common.CommonDefine.AdminCode ||
                    ProcessManagement.Common.CommonMotions.LoginUserSecurity.SecRange == ProcessManagement.Common.CommonDefine.SecurityRangeList[SecRangeOne].Key)
                {
                    // システム管理者なら、あらゆるデータを表示可能
                    DispAllCombBoxControl(true);
                }
                else if (ProcessManagement.Common.CommonMotions.LoginUserSecurity.SecRange == ProcessManagement.Common.CommonDefine.SecurityRangeList[SecRangeTwo].Key)
                {
                    // 局長、部署長は全部表示可能
                    DispAllCombBoxControl(true);
                }
                else if (ProcessManagement.Common.CommonMotions.LoginUserSecurity.SecRange == ProcessManagement.Common.CommonDefine.SecurityRangeList[SecRangeThree].Key)
                {
                    // 一般は所属以外表示不可
                    NonDispDepCombBox();
                }
                else if (ProcessManagement.Common.CommonMotions.LoginUserSecurity.SecRange == ProcessManagement.Common.CommonDefine.SecurityRangeList[SecRangeFour].Key)
                {
                    // 個人データ利用者は、執行中で固定なので必要なし
                    DispAllCombBoxControl(false);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 部署コンボボックス、担当者コンボボックスを表示しない
        /// </summary>
        private void NonDispDepCombBox()
        {
            try
            {
                label2.Visible = false;
                cmbDepartment.Visible = false;

                // With the department controls hidden, the radios move to label2's X and the
                // person label and combo close up behind them: at the designed sizes the radios go
                // to 294, label3 to 294 + 77 + 10 = 381 and the person combo to 381 + 120 + 10 =
                // 511.
                Point pRadioButton1 = radioButton1.Location;
                Point pRadioButton2 = radioButton2.Location;
                pRadioButton1.X = label2.Location.X;
                pRadioButton2.X = label2.Location.X;
                radioButton1.Location = pRadioButton1;
                radioButton2.Location = pRadioButton2;

                Point pDepartment = label3.Location;
                pDepartment.X = pRadioButton1.X + radioButton1.Width + 10;
                label3.Location = pDepartment;
                Point pPerson = cmbConstructionPerson.Location;
                pPerson.X = label3.Location.X + label3.Width + 10;
                cmbConstructionPerson.Location = pPerson;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 部署指定領域をすべて表示させない
        /// </summary>
        private void DispAllCombBoxControl(bool bDsp)
        {
            try
            {
                // Shows or hides the radios and both label and combo pairs together; the period
                // spinner and its labels stay visible either way.
                radioButton1.Visible = bDsp;
                radioButton2.Visible = bDsp;
                label2.Visible = bDsp;
                cmbDepartment.Visible = bDsp;
                label3.Visible = bDsp;
                cmbConstructionPerson.Visible = bDsp;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 受注期のスピンボタンの設定
        /// </summary>
        private void SetInitnumUDConstPro()
        {
            try
            {
                int nMin = 0;
                int nMax = 0;
                CommonMotions.GetPeriodYearMinMax(ref nMin, ref nMax);

                // The handler is detached so setting range and value does not query before the
                // combos exist; Minimum and Maximum go first because NumericUpDown rejects a Value
                // outside its range with ArgumentOutOfRangeException.
                numUDConstPro.ValueChanged -= new EventHandler(this.numUDConstPro_ValueChanged);

                // 設定
                numUDConstPro.Minimum = nMin;
                numUDConstPro.Maximum = nMax;
                numUDConstPro.Value = ProcessManagement.Common.CommonMotions.GetPeriodYear();
                numUDConstPro.ValueChanged += new EventHandler(this.numUDConstPro_ValueChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事名検索ー執行中の場合は自動保存された部署コードと担当者コードを設定する
        /// </summary>
        private void InitDepPersonCode()
        {
            try
            {
                int nParameterPoint = ClsExcute.GetNowProcessPoint();

                // 部署指定を入れていたら代入を行う
                if (ProcessManagement.Common.ClsExcute.ProcControlPara[nParameterPoint].StringSaveParameter.Count > 0)
                {
                    // A saved period means the form is coming back from another process; the
                    // period goes back first and SetcmbDepartment rebuilds the department list for
                    // it. Changing Value also fires the ValueChanged handler attached in
                    // SetInitnumUDConstPro.
                    numUDConstPro.Value = CommonMotions.cnvInt(ProcessManagement.Common.ClsExcute.ProcControlPara[nParameterPoint].StringSaveParameter[0]);

                    SetcmbDepartment();

                    // 工事名ラジオボタンを積んでいたら代入する
                    if (ProcessManagement.Common.ClsExcute.ProcControlPara[nParameterPoint].BoolSaveParameter.Count > 0)
                    {
                        if (ProcessManagement.Common.ClsExcute.ProcControlPara[nParameterPoint].BoolSaveParameter[0])
                        {
                            radioButton2.Checked = true;
                        }
                    }

                    // 部署名コンボボックスを積んでいたら代入する
                    if (ProcessManagement.Common.ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Count > 0)
                    {
                        // The department is restored before SetcmbPersons so the person list is
                        // rebuilt for it, and the person is restored only once that list exists.
                        cmbDepartment.SelectedValue = ProcessManagement.Common.ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter[0];
                    }
                    SetcmbPersons();
                    // 担当者コンボボックスを積んでいたら代入する
                    if (ProcessManagement.Common.ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter.Count > 1)
                    {
                        cmbConstructionPerson.SelectedValue = ProcessManagement.Common.ClsExcute.ProcControlPara[nParameterPoint].IntSaveParameter[1];
                    }
                }
                else
                {
                    // 起動された場合
                    // 一般担当者は固定とし、それ以外は変更可能とする
                    const int SecRankThree = 3;
                    // On a fresh start, users with a choice of departments and a rank other than
                    // SecurityRankList[3] keep the blank selections and see all permitted rows;
                    // the rest start set to their own department and person.
                    if (cmbDepartment.Items.Count > 2)
                    {
                        // 担当者、所属長、局長権限は選択できないようにする
                        if (ProcessManagement.Common.CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[SecRankThree].Key)
                        {
                            return;
                        }
                    }

                    // Setting the department also fires the TextChanged handler attached by
                    // SetcmbDepartment; SetcmbPersons is called here again so the person list
                    // belongs to that department before the user's own person is selected.
                    cmbDepartment.SelectedValue = ProcessManagement.Common.CommonMotions.LoginUserData.DepartmentCode;
                    SetcmbPersons();
                    cmbConstructionPerson.SelectedValue = ProcessManagement.Common.CommonMotions.LoginUserData.PersonCode;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 部署コンボボックスを作成する
        /// </summary>
        private void SetcmbDepartment()
        {
            ProcessManagement.DB.IOAccess.IOMDepartment clsDep = new ProcessManagement.DB.IOAccess.IOMDepartment();
            try
            {
                // 前回の状態を取っておく
                int workCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);

                int nConstPro = (int)numUDConstPro.Value;

                // 部署コンボボックス用のＳＱＬを取得
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                // The department list depends on the period passed here.
                ProcessManagement.Common.CommonMotions.CreateDepCombBoxSQL(ref strSQL, nConstPro, true, false, true);

                // データ取得を行う
                System.Collections.ArrayList lstRes = new System.Collections.ArrayList();
                // On a failed read the method returns before touching the combo, leaving the
                // previous list and handler in place.
                if (!clsDep.ExecuteReader(strSQL.ToString(), ref lstRes, true))
                { return; }

                // コンボボックスの内容を入れていく
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> lstDepName = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Key 0 with empty text is the no-filter item that GetDepartmentCode turns into 0.
                lstDepName.Add(new System.Collections.Generic.KeyValuePair<int, string>(0, ""));
                foreach (object[] workList in lstRes)
                {
                    System.Collections.Generic.KeyValuePair<int, string> lstData = new System.Collections.Generic.KeyValuePair<int, string>(
                            CommonMotions.cnvInt(workList[0]), CommonMotions.cnvString(workList[1]));
                    lstDepName.Add(lstData);
                }

                // コントロールの編集をしている間にチェンジしないようにイベントをデタッチする
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);

                // コンボボックスの並びを一旦クリア
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                ProcessManagement.Forms.ControlsAction.ComboBoxAction.InitDataSetCombBox(cmbDepartment, lstDepName, true);

                // 編集し終わったので担当者表示のイベントに再度アタッチする
                cmbDepartment.SelectedValue = workCode;
                // Reselects first and reattaches after, so restoring the selection does not query;
                // since removing an unattached handler does nothing, the first call during Load
                // just attaches it and each call leaves one subscription.
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                clsDep.close();
                clsDep = null;
            }
        }

        /// <summary>
        /// 担当者コンボボックスを作成する
        /// </summary>
        private void SetcmbPersons()
        {
            ProcessManagement.DB.IOAccess.IOMPersonInCharge clsDep = new ProcessManagement.DB.IOAccess.IOMPersonInCharge();
            try
            {
                // 前回の状態を取っておく
                int workCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);

                // コンボボックスの部署が空白の場合は担当者の指定できないようにする
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                {
                    // A blank department clears the remembered person, so the rebuilt list opens
                    // on the blank item.
                    workCode = 0;
                }

                int nConstPro = (int)numUDConstPro.Value;
                // GetDepartmentCode rather than the raw combo value, so for a rank it blocks the
                // SQL receives department 0 even when a department is shown.
                int nDepCode = GetDepartmentCode();

                // 担当者コンボボックス用のＳＱＬを取得
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                ProcessManagement.Common.CommonMotions.CreateManCombBoxSQL(ref strSQL, nConstPro, nDepCode, 0, false, false, true);

                // データ取得を行う
                System.Collections.ArrayList lstRes = new System.Collections.ArrayList();
                if (!clsDep.ExecuteReader(strSQL.ToString(), ref lstRes, true))
                { return; }

                // コンボボックスの内容を入れていく
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> lstPersonNameName = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                lstPersonNameName.Add(new System.Collections.Generic.KeyValuePair<int, string>(0, ""));
                ProcessManagement.DataModel.PersonInChargeMaster PersonInChargeMaster = new ProcessManagement.DataModel.PersonInChargeMaster();
                foreach (object[] workList in lstRes)
                {
                    // Reader2Struct fills PersonCode and PersonName, which become each item's key
                    // and text.
                    clsDep.Reader2Struct(workList, ref PersonInChargeMaster);
                    System.Collections.Generic.KeyValuePair<int, string> lstData = new System.Collections.Generic.KeyValuePair<int, string>(
                    PersonInChargeMaster.PersonCode, PersonInChargeMaster.PersonName);
                    lstPersonNameName.Add(lstData);
                }

                // コントロールの編集をしている間にチェンジしないようにイベントをデタッチする
                cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);

                // コンボボックスの並びを一旦クリア
                cmbConstructionPerson.DataSource = null;
                cmbConstructionPerson.Items.Clear();
                cmbConstructionPerson.Text = "";
                ProcessManagement.Forms.ControlsAction.ComboBoxAction.InitDataSetCombBox(cmbConstructionPerson, lstPersonNameName, true);

                // 編集し終わったので担当者表示のイベントに再度アタッチする
                cmbConstructionPerson.SelectedValue = workCode;
                // Same detach, rebuild, reselect, reattach order as SetcmbDepartment, so restoring
                // the person does not fire cmbConstructionPerson_TextChanged.
                cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                clsDep.close();
                clsDep = null;
            }
        }

        /// <summary>
        /// 担当者に応じての部署を取得する
        /// </summary>
        private bool SetPerosonToDepartment()
        {
            ProcessManagement.DB.IOAccess.IOMPersonInCharge clsDep = new ProcessManagement.DB.IOAccess.IOMPersonInCharge();
            try
            {
                // 担当者の指定がない場合は抜ける
                int nPerson = GetConstructionPersonCode();
                // No person chosen, or a department already chosen, needs no lookup and counts as
                // success.
                if (nPerson < 1)
                {
                    return true;
                }

                int nConstPro = (int)numUDConstPro.Value;
                
                // 部署がコンボボックスで選択されていたら抜ける
                if (GetDepartmentCode() > 0)
                    return true;

                // 権限で使う担当者情報の取得
                System.Text.StringBuilder strSQLMan = new System.Text.StringBuilder();
                // Looks up the person's department for the current period; the third column of the
                // first row is taken as the department code.
                ProcessManagement.Common.CommonMotions.CreateMan2DepInfoSQL(ref strSQLMan, nConstPro, nPerson, DateTime.MinValue);

                System.Collections.ArrayList lstRes = new System.Collections.ArrayList();
                if (!clsDep.ExecuteReader(strSQLMan.ToString(), ref lstRes, true))
                    return false;

                if (lstRes.Count < 1)
                {
                    return false;
                }

                object[] arData = (object[])lstRes[0];
                ProcessManagement.DataModel.PersonInChargeMaster PersonInChargeMaster = new ProcessManagement.DataModel.PersonInChargeMaster();
                PersonInChargeMaster.DepartmentCode = CommonMotions.cnvInt(arData[2]);

                // The department is set with its TextChanged handler detached, so it does not
                // rebuild persons and query on its own; SetcmbPersons then rebuilds the person
                // list for that department and keeps the person, and the caller runs the single
                // query.
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.SelectedValue = PersonInChargeMaster.DepartmentCode;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
                SetcmbPersons();
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clsDep.close();
                clsDep = null;
            }
        }
        #endregion

        #region 各行に対しての色を変更するメソッド
        /// <summary>
        /// 該当行の色変更
        /// </summary>
        /// <param name="CurRow"></param>
        /// <param name="BackColor"></param>
        /// <param name="ForeColor"></param>
        private void SetRowColor(DataGridViewRow CurRow, Color BackColor, Color ForeColor)
        {
            try
            {
                DataGridViewEX subDgv = this.dgvMaster;

                // Colors go on each cell's own Style, which overrides the grid's default and
                // alternating row styles until changed again.
                for (int i = 0; i < subDgv.ColumnCount; i++)
                {
                    CurRow.Cells[i].Style.BackColor = BackColor;
                    CurRow.Cells[i].Style.ForeColor = ForeColor;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 選択した行に色を付ける
        /// </summary>
        /// <param name="CurrentRow"></param>
        private void SelectRowChangeColor(int CurrentRow)
        {
            try
            {
                // An index outside the grid throws here and is only logged.
                DataGridViewRow CurRow = dgvMaster.Rows[CurrentRow];
                SetRowColor(CurRow, s_RowSelectBackColor, s_RowSelectForeColor);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 行の色を既定の色に戻す
        /// </summary>
        /// <param name="CurrentRow"></param>
        private void DefaultRowChangeColor(int CurrentRow)
        {
            try
            {
                DataGridViewEX dgv = this.dgvMaster;

                // The remembered row can lie past the end after the grid is cleared and refilled
                // with fewer rows, so it is skipped.
                if (CurrentRow >= dgv.RowCount)
                { return;}

                DataGridViewRow CurRow = dgv.Rows[CurrentRow];

                Color BackColor = Color.White;
                Color ForeColor = Color.Black;

                // Odd indexes take the alternating style set in InitializeComponent, even ones
                // RowsDefaultCellStyle; a color left unset there is Color.Empty, and writing that
                // back to the cell clears its override so the cell inherits again.
                if (CurrentRow % 2 != 0)
                {
                    BackColor = dgv.AlternatingRowsDefaultCellStyle.BackColor;
                    ForeColor = dgv.AlternatingRowsDefaultCellStyle.ForeColor;
                }
                else
                {
                    BackColor = dgv.RowsDefaultCellStyle.BackColor;
                    ForeColor = dgv.RowsDefaultCellStyle.ForeColor;
                }
                SetRowColor(CurRow, BackColor, ForeColor);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
