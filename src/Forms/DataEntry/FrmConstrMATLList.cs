/*
 * Shows a grid of constructions for one business period or year, filtered by department, person
 * and the login user's security range, and marks whether materials are out on loan or returned. It
 * hands the chosen construction to the next process step. On load it sets the period range, fills
 * the combo lists, sets which filters are visible and records the grid widths. It then restores
 * filters saved on an earlier visit through ClsExcute's process parameters, fills the grid through
 * DataDisplay, and only then attaches the change handlers. DataDisplay gets its SQL from
 * CreateInitSQL, which picks CreateSQL01 or CreateSQL02 by m_ExecuteFlg, and SetToGridData turns
 * the result rows into grid lines. A double-click saves filters, scroll position, current row and
 * sort into the current process slot, advances the process and closes the form; InitDataLoad and
 * InitDepPersonCode read that slot back in the same order.
 */
#region　使用するもの

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Forms;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 資材見積発注依頼 画面クラス
    /// </summary>
    public class FrmConstrMATLList : Form
    {
        #region　プロパティ

        /// <summary>
        /// 実行経路プロパティ
        /// </summary>
        public int ExecuteFlg
        {
            // Read by CreateInitSQL to pick the query, by InitDataLoad as the index into
            // ClsExcute.ProcessExecuteName for the title, and passed to ClsExcute.NextProcess, so
            // it has to be set before the form loads.
            get { return m_ExecuteFlg; }
            set { m_ExecuteFlg = value; }
        }

        /// <summary>
        /// データ取得実行プロパティ
        /// </summary>
        public bool DataAddtionButton
        {
            get { return m_DataAddtionButton; }
            set { m_DataAddtionButton = value; }
        }

        #endregion

        #region　列挙型定義

        /// <summary>
        /// DataGridViewの列
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// The member order equals the grid's column order as added in InitializeComponent
            /// (Column1, Column9, Column5, Column10, Column6, Column4, Column7, Column3, Column2,
            /// Column11, Column8), so each value doubles as a column index.
            /// </summary>
            No,                                     // №
            SalesDepartment,                        // 営業部署
            SalesPerson,                            // 営業担当者
            ConstructionDepartment,                 // 工事部署
            ConstructionPerson,                     // 工事担当者
            ConstructionName,                       // 工事名称
            Status,                                 // 施工状態
            ConstructionPeriod,                     // 工事年度
            ConstructionCode,                       // 工事コード
            OrderNo,                                // 受付コード
            MatarilMark                             // 資材見積状態
        };

        /// <summary>
        /// 取得した配列の列
        /// </summary>
        private enum GetData
        {
            /// <summary>
            /// Members are used as indices into each result row, so their order has to match the
            /// SELECT list of CreateSQL01 and CreateSQL02 position by position: 0 is the
            /// construction code, 1 the period or year column, 2 the construction name, through 17
            /// for the completion flag.
            /// </summary>
            CONSTRUCTIONCODE,
            CONSTRUCTIONPERIOD,
            CONSTRUCTIONNAME,
            CONSTRUCTIONSTATUSFLG,
            SALESCODE,                              // 営業員コード
            SALESNAME,                              // 営業員名
            SALESDEPCODE,                           // 営業部署コード
            SALESDEPNAME,                           // 営業部署名
            SALESMANDISPORDER,                      // 営業員表示順
            SALESDEPDISPORDER,                      // 営業部署表示順
            CONSTCODE,                              // 工事担当者コード
            CONSTNAME,                              // 工事担当者名
            CONSTDEPCODE,                           // 工事担当部署コード
            CONSTDEPNAME,                           // 工事担当部署名
            CONSTMANDISPORDER,                      // 工事担当者表示順
            CONSTDEPDISPORDER,                      // 工事担当部署表示順
            MARKCONSTRCODE,                         // 申請番号ないとき0
            COMPLETEFLG,                            // 完了フラグ
        }

        #endregion

        #region　メンバ変数

        /// <summary>
        /// ログ出力
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(
                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 工事コード
        /// </summary>
        private int m_ConstructionCode;

        /// <summary>
        /// Backing field of ExecuteFlg; stays 0 until a caller sets the property.
        /// </summary>
        private int m_ExecuteFlg = 0;

        private bool m_DataAddtionButton = false;

        /// <summary>
        /// Set just before the form closes itself, from btnEnd_Click or SubProcessExecute, so
        /// FrmConstructionList_FormClosing skips its own ClsExcute.BackProcess call; it stays false
        /// when the window is closed any other way.
        /// </summary>
        private bool m_CloseingProcessOff = false;

        /// <summary>
        /// 縮小時の各セルのサイズ記憶用
        /// </summary>
        private int[] m_CellSize;

        /// <summary>
        /// 初期フォームサイズ
        /// </summary>
        private int m_FormWidthSize;

        /// <summary>
        /// 初期グリッドサイズ
        /// </summary>
        private int m_GridWidthSize;

        /// <summary>
        /// 工事コード参照の工事コード
        /// </summary>
        public int ConstructionCode { get { return m_ConstructionCode; } }

        /// <summary>
        /// Non-null only while a help window is open; btnHelp_Click uses that to allow one
        /// instance, and FrmHelp_FormClosed clears it.
        /// </summary>
        private FrmHelp helpfrm;    // ヘルプフォーム
        #endregion

        /// <summary>
        /// コンストラクタ .NET
        /// </summary>
        public FrmConstrMATLList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面のクローズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the form closes from btnEnd or by moving on to the next process, the process
            // flow has already been handled, so only the other ways of closing step back here.
            if ( m_CloseingProcessOff ) return;
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// 終了ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // BackProcess runs before the flag is set and Close is called, so the FormClosing
            // handler sees the flag and does not step back a second time.
            ClsExcute.BackProcess();
            m_CloseingProcessOff = true;
            Close();
        }

        /// <summary>
        /// 最新状態に更新ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataUpDate_Click(object sender, EventArgs e)
        {
            // Re-runs the query with the current filter controls as they are; the combo lists
            // themselves are not rebuilt.
            DataDisplay();
        }

        /// <summary>
        /// 画面のロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstrMATLList_Load(object sender, EventArgs e)
        {
            // The period range and value must be set before the combos are filled, because
            // SetcmbDepartment and SetcmbPersons query for the period held in numUDConstPro.
            SetInitnumUDConstPro();
            SetcmbDepartment();
            SetcmbPersons();

            // Decides which filter controls are visible by security range; GetPersonString later
            // reads radioButton1.Visible, so this choice also shapes the query.
            InitCombBox();

            InitDisplayStyle();

            // Restores or preselects department and person before InitDataLoad, so the first query
            // already uses them; the combo TextChanged handlers are attached by the combo fill
            // methods, so these selections can already trigger a reload.
            InitDepPersonCode();
            //表示データ読み込み
            InitDataLoad();

            // Attached last, so setting numUDConstPro.Value and radioButton2 while loading does
            // not run the period and radio handlers.
            SetControlEvent();
        }

        /// <summary>
        /// Gridのセルダブルクリックイベント(詳細情報へ)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give a negative row index.
            if (e.RowIndex < 0) return;
            if (dgvMaster.RowCount == 0) return;
            // Separator rows between status groups and the blank padding rows added by DataDisplay
            // have no construction name, so double-clicking them does nothing.
            if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionName].Value))
                return;

            // Values come from CurrentRow rather than e.RowIndex; the construction code sits in a
            // hidden column of that row.
            int constructionCode = CommonMotions.cnvIntFromStringCode(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionCode].Value.ToString(), "-");
            int OrderNo = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.OrderNo].Value);

            // SubProcessExecute closes this form in its finally block, even when saving the state
            // fails.
            SubProcessExecute(constructionCode, OrderNo);
        }
        /// <summary>
        /// 画面読み込みキーイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionBaseInfoList_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Enter before the focused control; Enter moves
            // focus forward like Tab and Shift+Enter moves it backward, while Alt+Enter and
            // Ctrl+Enter pass through unchanged.
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control)
            {
                ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The department and person lists depend on the period, so both are rebuilt first; the
        /// grid is reloaded only when SetPerosonToDepartment reports success.
        /// </summary>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetcmbDepartment();
                SetcmbPersons();
                // False means the chosen person's department could not be read for the new period;
                // the grid then keeps the rows it had.
                if( !SetPerosonToDepartment() ) return;
                DataDisplay();
            }
            catch (Exception ex)
            {
                // Errors are only logged; the combos and grid keep whatever state they reached.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// A new department narrows the person list, so the person combo is rebuilt before the
        /// reload; SetcmbPersons drops the person selection when the department is blank.
        /// </summary>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            SetcmbPersons();
            DataDisplay();
        }

        /// <summary>
        /// A person picked while no department is selected makes SetPerosonToDepartment select that
        /// person's department first.
        /// </summary>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if( !SetPerosonToDepartment() ) return;
                DataDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// Only radioButton1 is wired. Within the pair it raises CheckedChanged both when checked
        /// and unchecked, so either choice ends up here. SetControlEvent reattaches the period and
        /// radio handlers; the combo handlers are reattached here.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            SubControlEvent();
            DataDisplay();
            SetControlEvent();
            cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
            cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
        }

        /// <summary>
        /// フォームのリサイズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionList_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing changes nothing; maximizing spreads the extra grid width over the visible
            // columns, and returning to normal restores the widths stored by InitDisplayStyle.
            if (WindowState != FormWindowState.Minimized)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    CellSizeChangesWhenChangingScreenSize(false);
                    return;
                }
                if (WindowState == FormWindowState.Normal)
                {
                    CellSizeChangesWhenChangingScreenSize(true);
                    return;
                }
            }
        }

        /// <summary>
        /// ヘルプフォームを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // A second click while the help window is open is ignored.
                if (helpfrm != null)
                    return;
                helpfrm = new FrmHelp();
                // FormClosed is hooked before Show so the field is cleared however the help window
                // closes.
                helpfrm.FormClosed += FrmHelp_FormClosed;
                helpfrm.ProcessNo = 38;
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプ画面のクローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clearing the field lets btnHelp_Click open the window again; Activate brings
                // this form back to the front.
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


        /// <summary>
        /// デストラクタ .NET
        /// </summary>
        ~FrmConstrMATLList()
        {
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// コントロールのイベントセット
        /// </summary>
        private void SetControlEvent()
        {
            try
            {
                // Handlers are added without removing them first; radioButton_CheckedChanged calls
                // SubControlEvent beforehand, so they are not attached twice.
                numUDConstPro.ValueChanged += new EventHandler(numUDConstPro_ValueChanged);
                radioButton1.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// コントロールのイベント取り外し
        /// </summary>
        private void SubControlEvent()
        {
            try
            {
                // Removing with a new delegate works because delegates for the same method and
                // target compare equal. The combo handlers are removed here too, although
                // SetControlEvent does not add them back.
                numUDConstPro.ValueChanged -= new EventHandler(numUDConstPro_ValueChanged);
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);
                radioButton1.CheckedChanged -= new EventHandler(radioButton_CheckedChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 処理移行
        /// </summary>
        /// <param name="para_ConstructionCode">工事コード</param>
        private void SubProcessExecute(int para_ConstructionCode = 0, int para_OrderNo = 0)
        {
            try
            {
                // The state is saved in a fixed order that InitDepPersonCode and InitDataLoad read
                // back: StringSaveParameter[0] is the period, BoolSaveParameter[0] is added only
                // when radioButton2 is checked, and IntSaveParameter holds [0] department, [1]
                // person, [2] first shown row, [3] current row and, only when the grid is sorted,
                // [4] sort column and [5] sort order.
                DataGridViewEX dgvWork = dgvMaster;

                // 場所が変わるので再取得
                int tmpProcessPoint = ClsExcute.GetNowProcessPoint();
                // 以前のデータはクリア
                ClsExcute.ClearSaveParameter(tmpProcessPoint);
                //初期期数
                ClsExcute.ProcControlPara[tmpProcessPoint].StringSaveParameter.Add(
                    numUDConstPro.Value.ToString());

                // 営業部から実行されたかどうか
                if (radioButton2.Checked)
                    ClsExcute.ProcControlPara[tmpProcessPoint].BoolSaveParameter.Add(true);

                // 部署コード
                ClsExcute.ProcControlPara[tmpProcessPoint].IntSaveParameter.Add(
                    CommonMotions.cnvInt(cmbDepartment.SelectedValue));
                //担当者コード
                ClsExcute.ProcControlPara[tmpProcessPoint].IntSaveParameter.Add(
                    CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue));

                // 現在の表示行
                ClsExcute.ProcControlPara[tmpProcessPoint].IntSaveParameter.Add(dgvWork.FirstDisplayedScrollingRowIndex);
                // After this line the slot holds four ints, the count InitDataLoad checks before
                // restoring the scroll position and selection.
                ClsExcute.ProcControlPara[tmpProcessPoint].IntSaveParameter.Add(dgvWork.CurrentRow.Index);


                // ソートしていた場合、上書き
                if (dgvWork.SortedColumn != null)
                {
                    // ソートしていた場合、行数を追加
                    ClsExcute.ProcControlPara[tmpProcessPoint].IntSaveParameter.Add(
                        dgvWork.SortedColumn.Index);
                    // オーダーも追加
                    ClsExcute.ProcControlPara[tmpProcessPoint].IntSaveParameter.Add(
                        (int)dgvWork.SortOrder);
                }

                // 次へ　進む
                tmpProcessPoint = ClsExcute.NextProcess(m_ExecuteFlg);

                // 工事コードを引き渡す
                // 工事コードを引継ぎ
                ClsExcute.ProcControlPara[tmpProcessPoint].IntExecParameter.Add(para_ConstructionCode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Runs even after a failure, so the form always closes; the flag keeps FormClosing
                // from calling BackProcess after NextProcess has moved forward.
                m_CloseingProcessOff = true;
                Close();
            }

        }

        /// <summary>
        ///  セキュリティ別SQL文作成
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            try
            {
                // Indices into CommonDefine.SecurityRangeList: index 0 adds no restriction,
                // indices 1 and 2 get the combined sales and construction clause, and index 3 gets
                // the person-only clause.
                int cSLL = 0;
                int cSR = 1;
                int cDP = 2;
                int cPS = 3;
                int iGeneralAffairs = CommonMotions.LoginUserSecurity.GeneralAffairs;
                // Status keys are looked up by their display text in ProjectsStatus; the clauses
                // compare ConstructionStatusFlg numerically with them, so "from this status on"
                // follows the key order.
                int iStatus = CommonDefine.ProjectsStatus.Where(x => x.Value.Equals("依頼受け中")).First().Key;
                // Key of the 部署引継 status, used only in the department-transfer condition.
                int iTransferStatus = CommonDefine.ProjectsStatus.Where(x => x.Value.Equals("部署引継")).First().Key;


                //閲覧者の場合
                if (iGeneralAffairs == 1)
                    return;

                // GeneralAffairs equal to 1, the admin code and the range at index 0 add nothing,
                // and neither does a range matching none of the four entries; those users are
                // limited only by the other WHERE conditions.
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    //全権閲覧でない場合
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[cSLL].Key)
                    {
                        //営業員と部署員と責任者である場合
                        if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[cSR].Key ||
                            CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[cDP].Key)
                        {
                            // Ranges 1 and 2 see a construction in any of these cases. The user,
                            // or a department the user belongs to through PERSONDEPARTMENTMASTER,
                            // holds the sales side. The status is at or past 依頼受け中 and the user or
                            // their departments fill the construction person, sub person or
                            // instructor role. At that status no construction person is set. The
                            // status is 部署引継 and TransferConstruction equals the user's
                            // department.
                            strSQL.Append(" And (");
                            strSQL.AppendFormat("(A.SalesPersonCode = {0}",
                                                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("    Or A.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                            strSQL.AppendFormat("                   WHERE A1.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0}", iStatus);    // 依頼受け中以降
                            strSQL.Append(" And (");
                            strSQL.AppendFormat("(A.ConstructionPersonCode = {0}",
                                                    CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("    Or A.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                            strSQL.AppendFormat("                    WHERE A2.PERSONCODE = {0}))",
                                                    CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.CONSTRSUBPERSONCODE = {0}",
                                                    CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("        Or A.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
                            strSQL.AppendFormat("                          WHERE A3.PERSONCODE = {0}))",
                                                    CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.ConstructionInstructor = {0}",
                                                            CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("        Or A.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                            strSQL.AppendFormat("                          WHERE A4.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            // Closes the construction-role group and the status condition;
                            // everything stays inside the single " And (" opened above, so it
                            // joins the rest of the WHERE as one condition.
                            strSQL.Append("))");
                            // Constructions with construction person code 0, at or past 依頼受け中, are
                            // visible to every user of ranges 1 and 2.
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0} And A.ConstructionPersonCode = 0)", iStatus);   // 依頼受け中以降
                            // 部署引継 is matched exactly rather than "from this status on", and only
                            // for the department recorded in TransferConstruction.
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg = {0}", iTransferStatus);   // 部署引継状態
                            strSQL.AppendFormat(" And A.TransferConstruction = {0}))", CommonMotions.LoginUserData.DepartmentCode);
                        }
                        else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[cPS].Key)
                        {
                            // Range 3 has no department checks: only the user's own code as sales
                            // person, or, from 依頼受け中 on, as construction person, sub person or
                            // instructor.
                            strSQL.AppendFormat(" And (A.SalesPersonCode = {0}",
                                                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0}", iStatus);    // 依頼受け中以降
                            strSQL.AppendFormat(" And (A.ConstructionPersonCode = {0}",
                                                            CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.CONSTRSUBPERSONCODE = {0}",
                                                            CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.ConstructionInstructor = {0})))", CommonMotions.LoginUserData.PersonCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the message together with the SQL built so far.
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        /// <summary>
        /// 選択した担当者情報SQL文取得
        /// </summary>
        /// <returns></returns>
        private string GetPersonString()
        {
            try
            {
                string strSQLs = string.Empty;
                // 0 comes from the blank first combo entry or a failed read, and means no person
                // filter.
                int constPerson = GetConstructionPersonCode();
                if (constPerson == 0)
                    return strSQLs;

                //検索条件の営業・工事部署に応じて
                //部署名一致担当者の工事情報のみ検索条件を変える
                if (radioButton1.Visible)
                {
                    // radioButton1 is hidden for the person-only range (InitCombBox), and then no
                    // person clause is added. With radioButton1 checked the sales person is
                    // matched; otherwise any of three roles matches, e.g. person 105 gives " AND
                    // (A.ConstructionPersonCode = 105 OR A.ConstrSubPersonCode = 105 OR
                    // A.ConstructionInstructor = 105)".
                    if (radioButton1.Checked)
                        strSQLs = string.Format(" AND A.SalesPersonCode = {0}", constPerson);
                    else
                        strSQLs = string.Format(" AND (A.ConstructionPersonCode = {0} OR A.ConstrSubPersonCode = {0} OR A.ConstructionInstructor = {0})", constPerson);
                }
                return strSQLs;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 選択した部署情報SQL文取得
        /// </summary>
        /// <returns></returns>
        private string GetDepartmentString()
        {
            try
            {
                StringBuilder strSQLs = new StringBuilder();
                int depCode = GetDepartmentCode();
                // 0, the blank entry, means all departments.
                if (depCode == 0)
                    return string.Empty;

                //検索条件の営業・工事部署に応じて
                //部署名一致担当者の工事情報のみ検索条件を変える
                if (radioButton1.Checked)
                    strSQLs.AppendFormat(" AND (A.SalesDepCode = {0})", depCode);
                else
                    strSQLs.AppendFormat(" AND (A.ConstrDepCode = {0} Or A.ConstrSubDepCode ={0} Or A.ConstrInstrDepCode = {0})", depCode);

                // This does not check radioButton1.Visible. For example, department 12 with
                // radioButton1 checked yields " AND (A.SalesDepCode = 12)"; otherwise the
                // construction, sub and instructor department columns are each compared with 12.
                return strSQLs.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// SQL文作成
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateSQL01(ref StringBuilder strSQL)
        {
            try
            {
                // Keys for the 非 受 注 and 施工完了 statuses, found by display text; half 0 of the union
                // keeps statuses other than the former and not above the latter.
                int icstNoOrder = CommonDefine.ProjectsStatus.Where(x => x.Value.Equals("非 受 注")).First().Key;
                int icstComplt = CommonDefine.ProjectsStatus.Where(x => x.Value.Equals("施工完了")).First().Key;

                // The two halves sit in a derived table UNI so that one ORDER BY sorts the
                // combined result.
                strSQL.Append("SELECT * FROM (");
                // Half 0 lists constructions with no row in CONSTRUCTIONMATERIALINFO and reports 0
                // for both mark columns. Half 1 lists those with material rows and reports the
                // construction code and the smallest COMPLETEFLG among them. UNION also removes
                // duplicate rows.
                for (int TypeNum = 0; TypeNum < 2; TypeNum++)
                {
                    switch (TypeNum)
                    {
                        case 0:
                            strSQL.Append("SELECT");
                            break;
                        case 1:
                            strSQL.Append(" UNION SELECT");
                            break;
                    }

                    // DISTINCT collapses identical rows produced within each half.
                    strSQL.Append(" DISTINCT A.CONSTRUCTIONCODE,");
                    // BasePeriodYear chooses the period or the calendar year column. The same
                    // choice is repeated in each subquery and in the outer WHERE, so all of them
                    // compare against the same numUDConstPro value.
                    if (CommonMotions.BasePeriodYear())
                        strSQL.Append(" A.CONSTRUCTIONPERIOD,");
                    else
                        strSQL.Append(" A.ConstructionYear,");
                    strSQL.Append(" B.DETAILSTRING,");
                    strSQL.Append(" A.CONSTRUCTIONSTATUSFLG,");
                    // The sales side comes from subquery C and the construction side from D; the
                    // order of the columns here must match the GetData enum.
                    strSQL.Append(" C.PERSONCODE AS SALESMANCODE,");
                    strSQL.Append(" C.PERSONNAME AS SALESMANNAME,");
                    strSQL.Append(" C.DEPARTMENTCODE AS SALESDEPCODE,");
                    strSQL.Append(" C.DEPARTMENTNAME AS SALESDEPNAME,");
                    strSQL.Append(" C.MANDISPORDER AS SALESMANORDER,");
                    strSQL.Append(" C.DEPDISPORDER AS SALESDEPORDER,");
                    strSQL.Append(" D.PERSONCODE,");
                    strSQL.Append(" D.PERSONNAME,");
                    strSQL.Append(" D.DEPARTMENTCODE,");
                    strSQL.Append(" D.DEPARTMENTNAME,");
                    strSQL.Append(" D.MANDISPORDER,");
                    strSQL.Append(" D.DEPDISPORDER,");

                    switch (TypeNum)
                    {
                        case 0:
                            // MARCKCODE 0 makes SetToGridData leave the material cell empty for
                            // these rows.
                            strSQL.Append(" 0 AS MARCKCODE,");
                            strSQL.Append(" 0 AS COMPLETEFLG");
                            break;
                        case 1:
                            strSQL.Append(" E.CONSTRUCTIONCODE AS MARCKCODE,");
                            strSQL.Append(" E.COMPLETEFLG AS COMPLETEFLG");
                            break;
                    }
                    strSQL.Append(" FROM CONSTRUCTIONBASEINFO A");
                    strSQL.Append(" LEFT JOIN(");
                    strSQL.Append(" SELECT");
                    strSQL.Append("   CA.CONSTRUCTIONCODE");
                    strSQL.Append("   , CA.SALESPERSONCODE As PERSONCODE");
                    strSQL.Append("   , CB.PERSONNAME As PERSONNAME");
                    // ifnull gives 0 for a missing department and 99999 for missing display
                    // orders, so rows without a master entry sort after those that have one.
                    strSQL.Append("   , ifnull(CA.SalesDepCode, 0) As DEPARTMENTCODE");
                    strSQL.Append(", ifnull(CD.DetailString, '') As DEPARTMENTNAME");
                    strSQL.Append(", ifnull(CB.DISPLAYORDER, 99999) As MANDISPORDER");
                    strSQL.Append(", ifnull(CC.DISPLAYORDER, 99999) As DEPDISPORDER");
                    strSQL.Append(" FROM");
                    strSQL.Append(" CONSTRUCTIONBASEINFO CA");
                    strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER CB");
                    strSQL.Append(" ON CA.SALESPERSONCODE = CB.PERSONCODE");
                    strSQL.Append(" LEFT JOIN DEPARTMENTMASTER CC");
                    strSQL.Append(" ON CA.SalesDepCode = CC.DEPARTMENTCODE");
                    strSQL.Append(" LEFT JOIN constructionbaseinfodetail As CD");
                    strSQL.Append(" ON CD.ConstructionCode = CA.ConstructionCode");
                    // Department names come from the construction's own detail rows;
                    // DEPARTMENTMASTER only supplies the display order.
                    strSQL.AppendFormat(" And CD.DetailNo = {0}",(int)ConstructionBaseInfoDetail.DataNoDef.SalesDepartmentName);
                    strSQL.Append(" WHERE");
                    if (CommonMotions.BasePeriodYear())
                        strSQL.AppendFormat(" CA.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                    else
                        strSQL.AppendFormat(" CA.ConstructionYear = {0}", numUDConstPro.Value);
                    // Subquery C is limited to the same period as A, so it adds nothing for other
                    // periods.
                    strSQL.Append(" ) C");
                    strSQL.Append(" ON A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE");
                    strSQL.Append(" LEFT JOIN(");
                    strSQL.Append(" SELECT");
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
                    // IN with a single value acts as an equality join.
                    strSQL.Append(" ON DB.PERSONCODE IN(");
                    strSQL.Append(" DA.CONSTRUCTIONPERSONCODE");
                    strSQL.Append(" )");
                    strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DC");
                    strSQL.Append(" ON DC.DEPARTMENTCODE IN(");
                    strSQL.Append(" DA.ConstrDepCode");
                    strSQL.Append(" )");
                    strSQL.Append(" LEFT JOIN constructionbaseinfodetail As DD");
                    strSQL.Append(" ON DD.ConstructionCode = DA.ConstructionCode");
                    strSQL.AppendFormat(" And DD.DetailNo = {0}",(int)ConstructionBaseInfoDetail.DataNoDef.ConstrDepartmentName);
                    strSQL.Append(" WHERE");
                    if (CommonMotions.BasePeriodYear())
                        strSQL.AppendFormat(" DA.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                    else
                        strSQL.AppendFormat(" DA.ConstructionYear = {0}", numUDConstPro.Value);
                    strSQL.Append(" ) D");
                    strSQL.Append(" ON A.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE");

                    // B, the construction-name detail, is joined with a comma, so the outer WHERE
                    // does the matching on B.CONSTRUCTIONCODE and B.DETAILNO. Half 1 also joins E,
                    // the per-construction minimum of COMPLETEFLG, matched below on
                    // E.CONSTRUCTIONCODE.
                    switch (TypeNum)
                    {
                        case 0:
                        {
                            strSQL.Append(", CONSTRUCTIONBASEINFODETAIL B");
                            break;
                        }
                        case 1:
                        {
                            strSQL.Append(", CONSTRUCTIONBASEINFODETAIL B");
                            strSQL.Append(", (SELECT");
                            strSQL.Append("    EX.CONSTRUCTIONCODE");
                            // With flags 0 and 1, one material row still at 0 makes the minimum 0,
                            // which SetToGridData shows as 貸出有; only when every row is non-zero
                            // does it show 返却済.
                            strSQL.Append("    , MIN(EX.COMPLETEFLG) AS COMPLETEFLG");
                            strSQL.Append("   FROM CONSTRUCTIONMATERIALINFO AS EX");
                            strSQL.Append("   Group by EX.CONSTRUCTIONCODE) AS E");
                            break;
                        }
                    }

                    if (CommonMotions.BasePeriodYear())
                        strSQL.AppendFormat(" WHERE A.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                    else
                        strSQL.AppendFormat(" WHERE A.ConstructionYear = {0}", numUDConstPro.Value);
                    // Rows with TyingFlgDef.Tying are left out of both halves.
                    strSQL.AppendFormat(" AND A.TYINGFLG != {0}", (int)ConstructionBaseInfo.TyingFlgDef.Tying);
                    strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                    strSQL.AppendFormat(" AND B.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);

                    switch (TypeNum)
                    {
                        case 0:
                        {
                            // The status range applies only to half 0; half 1 shows constructions
                            // with material rows whatever their status.
                            strSQL.AppendFormat(" AND (A.CONSTRUCTIONSTATUSFLG != {0}",icstNoOrder);
                            strSQL.AppendFormat(" AND A.CONSTRUCTIONSTATUSFLG <= {0})", icstComplt);
                            // NOT EXISTS keeps the construction codes of half 0 and half 1 apart.
                            strSQL.AppendFormat(" And Not EXISTS");
                            strSQL.AppendFormat(" (SELECT * FROM CONSTRUCTIONMATERIALINFO AS E WHERE E.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE)");
                            break;
                        }

                        case 1: 
                        {
                            strSQL.Append(" AND E.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                            break;
                        }
                    }

                    // Filter and security clauses are appended to each half separately because
                    // each SELECT has its own WHERE.
                    strSQL.Append(GetDepartmentString());
                    strSQL.Append(GetPersonString());

                    StringBuilder strSecuritySQL = new StringBuilder();
                    CreateSecuritySQL(ref strSecuritySQL);
                    strSQL.Append(strSecuritySQL.ToString());
                }

                strSQL.Append(") AS UNI");
                // Positions refer to the SELECT list: status (4), sales department order (10),
                // sales person order (9), construction department order (16), construction person
                // order (15), then construction code descending (1). Sorting by status first lets
                // SetToGridData insert one blank row per status change.
                strSQL.Append(" ORDER BY 4 ASC, 10 ASC, 9 ASC, 16 ASC, 15 ASC, 1 DESC");
            }
            
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// SQL文作成
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateSQL02(ref StringBuilder strSQL)
        {
            try
            {
                // Same columns and joins as half 1 of CreateSQL01, but as a single query: only
                // constructions with material rows, no status range, and no department clause,
                // only the person and security clauses.
                strSQL.Append("SELECT");
                strSQL.Append(" DISTINCT A.CONSTRUCTIONCODE,");
                if (CommonMotions.BasePeriodYear())
                    strSQL.Append(" A.CONSTRUCTIONPERIOD,");
                else
                    strSQL.Append(" A.ConstructionYear,");
                strSQL.Append(" B.DETAILSTRING, A.CONSTRUCTIONSTATUSFLG,");
                strSQL.Append(" C.PERSONCODE, C.PERSONNAME, C.DEPARTMENTCODE, C.DEPARTMENTNAME, C.MANDISPORDER, C.DEPDISPORDER,");
                strSQL.Append(" D.PERSONCODE, D.PERSONNAME, D.DEPARTMENTCODE, D.DEPARTMENTNAME, D.MANDISPORDER, D.DEPDISPORDER,");
                strSQL.Append(" E.CONSTRUCTIONCODE AS MARCKCODE,");
                strSQL.Append(" E.COMPLETEFLG AS COMPLETEFLG");
                strSQL.Append(" FROM CONSTRUCTIONBASEINFO A");
                strSQL.Append(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL B");
                strSQL.Append(" ON A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND B.DETAILNO = {0}",(int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                strSQL.Append(" LEFT JOIN(");
                strSQL.Append(" SELECT");
                strSQL.Append(" CA.CONSTRUCTIONCODE");
                strSQL.Append("     , CA.SALESPERSONCODE As PERSONCODE");
                strSQL.Append("     , CB.PERSONNAME As PERSONNAME");
                strSQL.Append("     , ifnull(CA.SalesDepCode, 0) As DEPARTMENTCODE");
                strSQL.Append(", ifnull(CD.DetailString, '') As DEPARTMENTNAME");
                strSQL.Append(", ifnull(CB.DISPLAYORDER, 99999) As MANDISPORDER");
                strSQL.Append(", ifnull(CC.DISPLAYORDER, 99999) As DEPDISPORDER");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO CA");
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER CB");
                strSQL.Append(" ON CA.SALESPERSONCODE = CB.PERSONCODE");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER CC");
                strSQL.Append(" ON CA.SalesDepCode = CC.DEPARTMENTCODE");
                strSQL.Append(" LEFT JOIN constructionbaseinfodetail As CD");
                strSQL.Append(" ON CD.ConstructionCode = CA.ConstructionCode");
                strSQL.AppendFormat(" And CD.DetailNo = {0}",(int)ConstructionBaseInfoDetail.DataNoDef.SalesDepartmentName);
                strSQL.Append(" WHERE");
                if (CommonMotions.BasePeriodYear())
                    strSQL.AppendFormat(" CA.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                else
                    strSQL.AppendFormat(" CA.ConstructionYear = {0}", numUDConstPro.Value);
                strSQL.Append(" ) C");
                strSQL.Append(" ON A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE");
                strSQL.Append(" LEFT JOIN(");
                strSQL.Append(" SELECT");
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
                strSQL.Append(" ON DB.PERSONCODE IN(");
                strSQL.Append(" DA.CONSTRUCTIONPERSONCODE");
                strSQL.Append(" )");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DC");
                strSQL.Append(" ON DC.DEPARTMENTCODE IN(");
                strSQL.Append(" DA.ConstrDepCode");
                strSQL.Append(" )");
                strSQL.Append(" LEFT JOIN constructionbaseinfodetail As DD");
                strSQL.Append(" ON DD.ConstructionCode = DA.ConstructionCode");
                strSQL.AppendFormat(" And DD.DetailNo = {0}",(int)ConstructionBaseInfoDetail.DataNoDef.ConstrDepartmentName);
                strSQL.Append(" WHERE");
                if (CommonMotions.BasePeriodYear())
                    strSQL.AppendFormat(" DA.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                else
                    strSQL.AppendFormat(" DA.ConstructionYear = {0}", numUDConstPro.Value);
                strSQL.Append(" ) D");
                strSQL.Append(" ON A.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE");
                // E is matched to A in the WHERE on E.CONSTRUCTIONCODE, so constructions without
                // any material row drop out.
                strSQL.Append(", (SELECT EX.CONSTRUCTIONCODE, MIN(EX.COMPLETEFLG) AS COMPLETEFLG  FROM CONSTRUCTIONMATERIALINFO AS EX Group by EX.CONSTRUCTIONCODE) AS E");
                 if (CommonMotions.BasePeriodYear())
                    strSQL.AppendFormat(" WHERE A.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                else
                    strSQL.AppendFormat(" WHERE A.ConstructionYear = {0}", numUDConstPro.Value);
                strSQL.AppendFormat(" AND A.TYINGFLG != {0}",(int)ConstructionBaseInfo.TyingFlgDef.Tying);
                strSQL.Append(" AND E.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append(GetPersonString());
                StringBuilder strSecuritySQL = new StringBuilder();
                CreateSecuritySQL(ref strSecuritySQL);
                strSQL.Append(strSecuritySQL.ToString());
                // Same ordinal ordering as CreateSQL01, which holds because the column list keeps
                // the same order.
                strSQL.Append(" ORDER BY 4 ASC, 10 ASC, 9 ASC, 16 ASC, 15 ASC, 1 DESC");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 初期SQL文作成
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateInitSQL(ref StringBuilder strSQL)
        {
            try
            {
                // WkOrderInstruction builds the union query and EndFile the material-only query;
                // any other ExecuteFlg leaves strSQL empty.
                switch (m_ExecuteFlg)
                {
                    case (int)ClsExcute.DocOpenMode.WkOrderInstruction:
                        CreateSQL01(ref strSQL);
                        break;
                    case (int)ClsExcute.DocOpenMode.EndFile:
                        CreateSQL02(ref strSQL);
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        /// <summary>
        /// グリッドにデータセット
        /// </summary>
        /// <param name="arData"></param>
        private void SetToGridData(ArrayList arData)
        {
            IOPurchaseOrder ioPO = new IOPurchaseOrder();

            try
            {
                DataGridViewEX dgv = dgvMaster;
                // iNo numbers data rows only; iSttFig starts at -1 so the first row always counts
                // as a status change.
                int iNo = 1;
                int iSttFig = -1;
                bool bHeadCont = true;
                string strSaleDepName = string.Empty; // 営業部名
                string strSaleManName = string.Empty; // 営業員名
                string strConstDepName = string.Empty; // 工事担当部署名
                string strConstManName = string.Empty; // 工事担当者名
                string strStatusName = string.Empty; // 施工状態
                string strConstName = string.Empty; // 工事名
                int ConstCode = 0; //工事コード
                int OrderNo = 0;  //受注コード
                string strShippingState = string.Empty; //資材貸出状態

                // Rows arrive sorted by status, so the status text is looked up only when it
                // changes.
                foreach (object[] row in arData)
                {
                    ConstCode = CommonMotions.cnvInt(row[(int)GetData.CONSTRUCTIONCODE]);
                    strConstName = CommonMotions.cnvString(row[(int)GetData.CONSTRUCTIONNAME]);
                    if (iSttFig != CommonMotions.cnvInt(row[(int)GetData.CONSTRUCTIONSTATUSFLG]))
                    {
                        iSttFig = CommonMotions.cnvInt(row[(int)GetData.CONSTRUCTIONSTATUSFLG]);
                        strStatusName = CommonDefine.ProjectsStatus[iSttFig];
                        
                        // 改行（１回だけ）
                        if (!bHeadCont)
                            dgv.Rows.Add(1);
                        // Example: statuses 2, 2, 5 give rows numbered 1 and 2, a blank separator
                        // row, then row 3; no separator goes before the first group.
                        bHeadCont = false;
                    }

                    strSaleDepName = CommonMotions.cnvString(row[(int)GetData.SALESDEPNAME]);
                    strSaleManName = CommonMotions.cnvString(row[(int)GetData.SALESNAME]);
                    strConstDepName = CommonMotions.cnvString(row[(int)GetData.CONSTDEPNAME]);
                    strConstManName = CommonMotions.cnvString(row[(int)GetData.CONSTNAME]);
                    // Values follow DispColumn order; the period cell gets whichever period or
                    // year column the query selected, and the material cell is filled below.
                    int idx = dgv.Rows.Add(new object[] {
                        iNo++,
                        strSaleDepName,
                        strSaleManName,
                        strConstDepName,
                        strConstManName,
                        strConstName,
                        strStatusName,
                        CommonMotions.cnvInt(row[(int)GetData.CONSTRUCTIONPERIOD]),
                        ConstCode,
                        OrderNo,
                        ""} );

                    strShippingState = string.Empty;
                    // MARKCONSTRCODE is 0 for constructions without material rows (half 0 of
                    // CreateSQL01), which keep an empty, uncoloured material cell.
                    if (CommonMotions.cnvInt(row[(int)GetData.MARKCONSTRCODE]) != 0)
                    {
                        // COMPLETEFLG is the minimum over the construction's material rows: 0
                        // shows 貸出有 on light yellow, and any other value shows 返却済 in white on
                        // black.
                        if (CommonMotions.cnvInt(row[(int)GetData.COMPLETEFLG]) == 0)
                        {
                            strShippingState = "貸出有";
                            dgv.Rows[idx].Cells[(int)DispColumn.MatarilMark].Style.BackColor
                                = Color.LightYellow;
                        }
                        else
                        {
                            strShippingState = "返却済";
                            dgv.Rows[idx].Cells[(int)DispColumn.MatarilMark].Style.BackColor
                                = Color.Black;
                            dgv.Rows[idx].Cells[(int)DispColumn.MatarilMark].Style.ForeColor = Color.White;
                        }
                    }
                    dgv.Rows[idx].Cells[(int)DispColumn.MatarilMark].Value = strShippingState;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioPO.close();
                ioPO = null;
            }
        }

        /// <summary>
        /// 年度セット処理
        /// </summary>
        private void SetInitnumUDConstPro()
        {
            try
            {
                int iMin = 0;
                int iMax = 0;

                // 年度の最大最少を取得し、nudの数字を変更
                CommonMotions.GetPeriodYearMinMax(ref iMin, ref iMax);
                // Minimum and Maximum are set before Value because NumericUpDown throws when Value
                // falls outside its range.
                numUDConstPro.Minimum = iMin;
                numUDConstPro.Maximum = iMax;

                numUDConstPro.Value = CommonMotions.GetPeriodYear();
                CommonMotions.SetSerchTitle(label4, label7, numUDConstPro, label5);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 部署担当者のコード引継
        /// </summary>
        private void InitDepPersonCode()
        {
            try
            {
                // A non-empty StringSaveParameter means SubProcessExecute saved this screen's
                // filters before moving on, so they are restored in the saved order; otherwise
                // defaults come from the login user.
                int iProcPoint = ClsExcute.GetNowProcessPoint();

                // プロセスナンバーがなければ以下の処理はスルー
                if (ClsExcute.ProcControlPara[iProcPoint].StringSaveParameter.Count > 0)
                {
                    // 部署検索PINボタンで遷移の場合もあるため、
                    // 期の格納、コンボボックスより先に実行、
                    numUDConstPro.Value =
                        CommonMotions.cnvInt(ClsExcute.ProcControlPara[iProcPoint].StringSaveParameter[0]);
                    // The department list depends on the period, so it is rebuilt after the saved
                    // period is set and before the saved department is selected.
                    SetcmbDepartment();
                    // 営業部の取得
                    if (ClsExcute.ProcControlPara[iProcPoint].BoolSaveParameter.Count > 0
                    && ClsExcute.ProcControlPara[iProcPoint].BoolSaveParameter[0])
                        radioButton2.Checked = true;

                    // 部署コードの取得
                    if (ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter.Count > 0 )
                        cmbDepartment.SelectedValue = ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter[0];
                    // Rebuilt for the restored department before the saved person is selected, so
                    // that person can be found in the list.
                    SetcmbPersons();

                    // 担当者コードの取得
                    if (ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter.Count > 1 )
                        cmbConstructionPerson.SelectedValue = ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter[1];
                }
                else
                {
                    // 部署担当者が選択できる場合はMAXの部署&担当者の権限のみ初期化
                    // できない場合はセキュリティの部署&担当者で初期化
                    int iProjectRes = (int)CommonDefine.SecurityRank.TeamLeader;
                    // More than two items means the blank entry plus at least two departments.
                    // Then only the rank at SecurityRankList[TeamLeader] gets the user's own
                    // department and person preselected, and other ranks start blank. With a
                    // single department the preselection applies unless GeneralAffairs is 1.
                    if (cmbDepartment.Items.Count > 2)
                    {
                        if (CommonMotions.LoginUserSecurity.SecRank != 
                           CommonDefine.SecurityRankList[iProjectRes].Key)
                            return;
                    }

                    // 閲覧者の場合は初期化しない
                    if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
                        return;

                    // The person list is rebuilt for the user's department before the user is
                    // selected in it.
                    cmbDepartment.SelectedValue = CommonMotions.LoginUserData.DepartmentCode;
                    SetcmbPersons();
                    cmbConstructionPerson.SelectedValue = CommonMotions.LoginUserData.PersonCode;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// リストの表示データを取得する
        /// </summary>
        private void DataDisplay()
        {
            IOConstructionBaseInfo ioCB = new IOConstructionBaseInfo();

            try
            {
                // Sorting is off while rows are cleared and added, and switched back on for every
                // column afterwards, whatever the row count.
                foreach (DataGridViewColumn clmn in dgvMaster.Columns)
                    clmn.SortMode = DataGridViewColumnSortMode.NotSortable;

                // 初期化
                dgvMaster.Rows.Clear();

                // SQL文作成
                StringBuilder strSQL = new StringBuilder();
                CreateInitSQL(ref strSQL);

                ArrayList arData = new ArrayList();
                // When ExecuteReader returns false the grid gets no data rows, only the padding
                // added in finally.
                if (ioCB.ExecuteReader(strSQL.ToString(), ref arData,true))
                    SetToGridData(arData);

                if ( CommonDefine.s_MaxInitLineCount < arData.Count )
                {
                    foreach (DataGridViewColumn clmn in dgvMaster.Columns)
                        clmn.SortMode = DataGridViewColumnSortMode.Automatic;
                }
                else
                {
                    foreach (DataGridViewColumn clmn in dgvMaster.Columns)
                        clmn.SortMode = DataGridViewColumnSortMode.Automatic;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The connection is closed whether or not the query or the fill failed.
                ioCB.close();
                ioCB = null;

                // Runs even after an error. The grid is padded with blank rows up to
                // s_MaxInitLineCount; with a limit of 30 and 12 rows shown, 18 blank rows are
                // added. These rows have no construction name and are ignored by double-click.
                if ( CommonDefine.s_MaxInitLineCount > dgvMaster.RowCount )
                    dgvMaster.RowCount += CommonDefine.s_MaxInitLineCount - dgvMaster.RowCount;
            }
        }

        /// <summary>
        /// 初期表示データ読み込み
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                DataGridViewEX dgv = dgvMaster;
                int iProcPoint = ClsExcute.GetNowProcessPoint();

                // プロセスタイトル表示
                lblProcessTitil.Text = ClsExcute.ProcessExecuteName[m_ExecuteFlg].Replace("－", "");

                // Gridの初期化
                dgv.Rows.Clear();

                // 各コントロールにデータを反映
                DataDisplay();

                // スクロールバーを以前の位置に  と  カレントセルを変更後、保存されていれば以前のカレント行を選択
                if (ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter.Count > 3)
                {
                    // Index 2 is the first shown row and index 3 the current row saved by
                    // SubProcessExecute; both are row positions applied to the grid as refilled by
                    // DataDisplay above.
                    dgv.FirstDisplayedScrollingRowIndex = ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter[2];
                    dgv.Rows[ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter[3]].Selected = true;
                }

                // 以前降順で条件があるか
                if (ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter.Count > 4)
                {
                    //列を取得、ソート順を取得する
                    DataGridViewColumn clmn = dgv.Columns[ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter[4]];
                    // Index 4 is the column and index 5 the SortOrder value saved by
                    // SubProcessExecute; 1 (Ascending) restores ascending order and any other
                    // value descending.
                    ListSortDirection sortDirection = (ClsExcute.ProcControlPara[iProcPoint].IntSaveParameter[5] == 1
                                              ? ListSortDirection.Ascending
                                              : ListSortDirection.Descending);
                    dgv.Sort(clmn, sortDirection);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示関連の初期処理
        /// </summary>
        private void InitDisplayStyle()
        {
            try
            {
                // The initial form and grid widths are the baseline for
                // CellSizeChangesWhenChangingScreenSize.
                m_FormWidthSize = this.Width;
                DataGridViewEX dgv = dgvMaster;
                m_GridWidthSize = dgv.Width;
                // The name and material widths and the material column's visibility are set before
                // widths are recorded, so these values become the stored baseline.
                dgv.Columns[(int)DispColumn.ConstructionName].Width = 440;
                dgv.Columns[(int)DispColumn.MatarilMark].Visible = true;
                dgv.Columns[(int)DispColumn.MatarilMark].Width = 60;


                // Only visible columns have their width stored; hidden columns keep 0 in
                // m_CellSize.
                int iColumn = dgv.ColumnCount;
                m_CellSize = new int[iColumn];
                foreach (DataGridViewColumn dgvC in dgv.Columns)
                {
                    if (dgvC.Visible)
                        m_CellSize[dgvC.Index] = dgvC.Width;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面サイズが変わった際のリストのセルサイズ調整
        /// </summary>
        /// <param name="bNormal">ノーマル状態かどうか</param>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            try
            {
                DataGridViewEX dgv = dgvMaster;
                int iAdjustment = 0;
                // 最大化されている場合
                if (!bNormal)
                {
                    int iVisibleCount = 0;
                    int iCount = 0;
                    int iNotVisibleSize = 0;
                    // iNotVisibleSize sums the stored widths of columns hidden now; those hidden
                    // at startup contribute 0.
                    for (int i = 0; i < m_CellSize.Length; i++)
                    {
                        iCount += m_CellSize[i];
                        if (dgv.Columns[i].Visible)
                            iVisibleCount++;
                        else
                            iNotVisibleSize += m_CellSize[i];
                    }
                    // Extra width is shared equally among visible columns. With the designer
                    // widths, eight columns are visible; with an initial grid of 1260 and a
                    // maximized grid of 1900, (1900 - (1260 - 0)) / 8 = 80. Each column gets its
                    // stored width plus 80, and integer division drops any remainder.
                    iAdjustment = (dgv.Width - (m_GridWidthSize - iNotVisibleSize)) / iVisibleCount;
                }

                // In the normal state iAdjustment stays 0, so every column returns to its stored
                // width.
                for (int i = 0; i < dgv.ColumnCount; i++)
                    dgv.Columns[i].Width = m_CellSize[i] + iAdjustment;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region Fum⇔データベース間関数

        /// <summary>
        /// 画面上の部署コードを取得
        /// </summary>
        /// <returns></returns>
        private int GetDepartmentCode()
        {
            try
            {
                    // The blank first entry has value 0, which callers treat as no department.
                    return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }

        }

        /// <summary>
        /// 画面上の担当者コードを取得
        /// </summary>
        /// <returns></returns>
        private int GetConstructionPersonCode()
        {
            try
            {
                    // The blank first entry has value 0, which callers treat as no person.
                    return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }

        #endregion

        #region　コンボボックスセット関数


        /// <summary>
        /// コンボボックスの初期化
        /// </summary>
        private void InitCombBox()
        {
            try
            {
                int cSLL = 0;
                int cSR = 1;
                int cDP = 2;
                int cPS = 3;

                // 権限全部の場合
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode ||
                    CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[cSLL].Key)
                {
                    // The admin, range index 0 and range 1 show every filter control. Range 2
                    // hides only the department controls, and range 3 hides the radio buttons,
                    // department and person controls. Any other range keeps the designer layout.
                    DispAllCombBoxControl(true);
                }
                    // 営業員権限の場合
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[cSR].Key)
                {
                    DispAllCombBoxControl(true);
                }
                    // 部署員権限の場合
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[cDP].Key)
                {
                    NonDispDepCombBox();
                }
                    // 担当者権限の場合、
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[cPS].Key)
                {
                    DispAllCombBoxControl(false);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 部署情報非表示処理
        /// </summary>
        private void NonDispDepCombBox()
        {
            try
            {
                // 部署コントロールの非表示
                label2.Visible = false;
                // The freed space is closed up: the radio buttons move to label2's X, label3 goes
                // 10 pixels right of radioButton1, and the person combo 10 pixels right of label3.
                // With the designer sizes that is 294, then 294 + 77 + 10 = 381, then 381 + 120 +
                // 10 = 511.
                cmbDepartment.Visible = false;
                Point ptRadioB1 = radioButton1.Location;
                Point ptRadioB2 = radioButton2.Location;
                ptRadioB1.X = label2.Location.X;
                ptRadioB2.X = label2.Location.X;
                radioButton1.Location = ptRadioB1;
                radioButton2.Location = ptRadioB2;
                // 担当者名と担当者コンボボックスの位置調整
                Point ptLabel = label3.Location;
                ptLabel.X = ptRadioB1.X + radioButton1.Width + 10;
                label3.Location = ptLabel;
                Point ptcmbConst = cmbConstructionPerson.Location;
                ptcmbConst.X = label3.Location.X + label3.Width + 10;
                cmbConstructionPerson.Location = ptcmbConst;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 上部ファンクションコントロールの表示
        /// </summary>
        /// <param name="bDsp">行えるかどうか</param> 
        private void DispAllCombBoxControl(bool bDsp)
        {
            try
            {
                // Hiding radioButton1 also removes the person clause from the query, since
                // GetPersonString checks its visibility.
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
        /// 部署コンボボックスセット
        /// </summary>
        private void SetcmbDepartment()
        {
            IOMDepartment ioDep = new IOMDepartment();

            try
            {
                // The current selection is read before the list is replaced and set again
                // afterwards.
                int iSelVal = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                int iPeriodYear = (int)numUDConstPro.Value;

                // 作成するSQL文
                StringBuilder strSQL = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref strSQL, iPeriodYear, true, false, true);

                ArrayList arList = new ArrayList();

                // On a failed query the old list and selection stay as they were.
                if (!ioDep.ExecuteReader(strSQL.ToString(), ref arList, true))
                    return;

                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                // The entry (0, "") comes first, so a blank choice meaning all departments is
                // always offered.
                list.Add(new KeyValuePair<int, string>(0, ""));

                // データ分加える
                foreach (object[] row in arList)
                {
                    var pair = new KeyValuePair<int, string>(CommonMotions.cnvInt(row[(int)CommonDefine.GetDepartmentCombBox.Code]),
                                                             CommonMotions.cnvString(row[(int)CommonDefine.GetDepartmentCombBox.Name]));
                    list.Add(pair);
                }

                // TextChanged is detached while the list is replaced, so clearing and refilling do
                // not trigger reloads; it is reattached after the old selection is put back.
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                ComboBoxAction.InitDataSetCombBox(cmbDepartment, list, true);
                cmbDepartment.SelectedValue = iSelVal;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioDep.close();
                ioDep = null;
            }
        }

        /// <summary>
        /// 担当者コンボボックスセット
        /// </summary>
        private void SetcmbPersons()
        {
            IOMPersonInCharge ioPer = new IOMPersonInCharge();

            try
            {
                int iSelVal = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                // The person choice is dropped when no department is selected.
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                    iSelVal = 0;

                int iPeriodYear = (int)numUDConstPro.Value;
                int iDepCode = GetDepartmentCode();

                // 作成するSQL文
                StringBuilder strSQL = new StringBuilder();
                // The person list is limited to the selected department; iDepCode is 0 when none
                // is selected.
                CommonMotions.CreateManCombBoxSQL(ref strSQL, iPeriodYear, iDepCode, 0, false, false, true);

                ArrayList arList = new ArrayList();

                if (!ioPer.ExecuteReader(strSQL.ToString(), ref arList, true))
                    return;

                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                list.Add(new KeyValuePair<int, string>(0, ""));
                PersonInChargeMaster dmData = new PersonInChargeMaster();

                // データ分加える
                foreach (object[] row in arList)
                {
                    // Reader2Struct fills the same dmData on each pass; only its code and name go
                    // into the new pair.
                    ioPer.Reader2Struct(row, ref dmData);
                    var pair = new KeyValuePair<int, string>(dmData.PersonCode, dmData.PersonName);
                    list.Add(pair);
                }
                // Same pattern as the department combo: no reload while the list is replaced, and
                // the kept person is selected before the handler returns.
                cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);
                cmbConstructionPerson.DataSource = null;
                cmbConstructionPerson.Items.Clear();
                cmbConstructionPerson.Text = "";
                ComboBoxAction.InitDataSetCombBox(cmbConstructionPerson, list, true);
                cmbConstructionPerson.SelectedValue = iSelVal;
                cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioPer.close();
                ioPer = null;
            }
        }

        /// <summary>
        /// 担当者の所属している部署を選択
        /// </summary>
        /// <returns></returns>
        private bool SetPerosonToDepartment()
        {
            IOMPersonInCharge ioPSI = new IOMPersonInCharge();

            try
            {
                int iConstPersonCode = GetConstructionPersonCode();
                // With no person selected there is nothing to match, so success is reported and
                // callers reload.
                if (iConstPersonCode < 1 )
                    return true;

                // The lookup runs only when a person is chosen and the department is blank; a
                // chosen department is left alone and counts as success.
                int iPeriodYear = (int)numUDConstPro.Value;


                // 部署の取得処理は固定で行う
                if (GetDepartmentCode() > 0) return true;

                // 対象データを抽出するSQL文作成
                StringBuilder strSQL = new StringBuilder();
                CommonMotions.CreateMan2DepInfoSQL(ref strSQL, iPeriodYear, iConstPersonCode, DateTime.MinValue);

                ArrayList arList = new ArrayList();

                // 取得した値が0件の場合
                if (!ioPSI.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    // False here makes the callers skip DataDisplay.
                    return false;
                }
                if (arList.Count < 1)
                {
                    return false;
                }
                // Only the first row's department is used.
                object[] row = (object[])arList[0];

                PersonInChargeMaster dmData = new PersonInChargeMaster();
                dmData.DepartmentCode = CommonMotions.cnvInt(row[(int)IOMPersonInCharge.GetData2.DepartmentCode]);

                // The handler is detached so selecting the department does not itself rebuild
                // persons and reload; the caller reloads once instead.
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.SelectedValue = dmData.DepartmentCode;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);

                // The person list is rebuilt for the new department, and SetcmbPersons keeps the
                // person because a department is now selected.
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
                ioPSI.close();
                ioPSI = null;
            }
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the form's Load, FormClosing, SizeChanged and KeyDown handlers and the button and
        /// grid handlers; the period, radio and combo change handlers are not wired here but
        /// attached in code once loading is done.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            this.btnEnd = new Button();
            this.label1 = new Label();
            this.groupBox1 = new GroupBoxEx();
            this.label3 = new Label();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.label4 = new Label();
            this.numUDConstPro = new NumericUpDown();
            this.label5 = new Label();
            this.label7 = new Label();
            this.cmbConstructionPerson = new ComboBoxEX();
            this.cmbDepartment = new ComboBoxEX();
            this.label2 = new Label();
            this.lblProcessTitil = new Label();
            this.btnDataUpDate = new Button();
            this.dgvMaster = new DataGridViewEX();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.btnHelp = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.numUDConstPro)).BeginInit();
            ((ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnEnd.BackColor = Color.Blue;
            this.btnEnd.ForeColor = Color.White;
            this.btnEnd.Location = new Point(1150, 619);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new Size(120, 30);
            this.btnEnd.TabIndex = 8;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new EventHandler(this.btnEnd_Click);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top;
            this.label1.BackColor = Color.White;
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(440, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(400, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "工　事　情　報　一　覧";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top;
            this.groupBox1.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.groupBox1.BorderColor = Color.White;
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numUDConstPro);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbConstructionPerson);
            this.groupBox1.Controls.Add(this.cmbDepartment);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(10, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1260, 55);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label3.BorderStyle = BorderStyle.Fixed3D;
            this.label3.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(739, 19);
            this.label3.Name = "label3";
            this.label3.Size = new Size(120, 25);
            this.label3.TabIndex = 4;
            this.label3.Text = "担　当　者";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.BackColor = Color.Transparent;
            this.radioButton2.Checked = true;
            this.radioButton2.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.radioButton2.ForeColor = Color.Black;
            this.radioButton2.Location = new Point(662, 30);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(77, 20);
            this.radioButton2.TabIndex = 44;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "工　事";
            this.radioButton2.TextAlign = ContentAlignment.BottomCenter;
            this.radioButton2.UseVisualStyleBackColor = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.BackColor = Color.Transparent;
            this.radioButton1.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.radioButton1.ForeColor = Color.Black;
            this.radioButton1.Location = new Point(662, 10);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(77, 20);
            this.radioButton1.TabIndex = 43;
            this.radioButton1.Text = "営　業";
            this.radioButton1.TextAlign = ContentAlignment.TopCenter;
            this.radioButton1.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            this.label4.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label4.BorderStyle = BorderStyle.Fixed3D;
            this.label4.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(20, 19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(120, 25);
            this.label4.TabIndex = 42;
            this.label4.Text = "営業期";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numUDConstPro
            // 
            this.numUDConstPro.BackColor = Color.White;
            this.numUDConstPro.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.numUDConstPro.ForeColor = Color.Black;
            this.numUDConstPro.Location = new Point(173, 20);
            this.numUDConstPro.Name = "numUDConstPro";
            this.numUDConstPro.ReadOnly = true;
            this.numUDConstPro.Size = new Size(80, 23);
            this.numUDConstPro.TabIndex = 0;
            this.numUDConstPro.TextAlign = HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(253, 23);
            this.label5.Name = "label5";
            this.label5.Size = new Size(25, 16);
            this.label5.TabIndex = 39;
            this.label5.Text = "期";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(148, 23);
            this.label7.Name = "label7";
            this.label7.Size = new Size(25, 16);
            this.label7.TabIndex = 40;
            this.label7.Text = "第";
            this.label7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbConstructionPerson
            // 
            this.cmbConstructionPerson.BackColor = Color.White;
            this.cmbConstructionPerson.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbConstructionPerson.FlatStyle = FlatStyle.Popup;
            this.cmbConstructionPerson.FormattingEnabled = true;
            this.cmbConstructionPerson.Location = new Point(867, 20);
            this.cmbConstructionPerson.Name = "cmbConstructionPerson";
            this.cmbConstructionPerson.Size = new Size(200, 23);
            this.cmbConstructionPerson.TabIndex = 2;
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.BackColor = Color.White;
            this.cmbDepartment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDepartment.FlatStyle = FlatStyle.Popup;
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.Location = new Point(422, 20);
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Size = new Size(200, 23);
            this.cmbDepartment.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label2.BorderStyle = BorderStyle.Fixed3D;
            this.label2.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(294, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(120, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "部　　署";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblProcessTitil
            // 
            this.lblProcessTitil.BackColor = Color.White;
            this.lblProcessTitil.BorderStyle = BorderStyle.Fixed3D;
            this.lblProcessTitil.Location = new Point(10, 10);
            this.lblProcessTitil.Name = "lblProcessTitil";
            this.lblProcessTitil.Size = new Size(200, 20);
            this.lblProcessTitil.TabIndex = 9;
            this.lblProcessTitil.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnDataUpDate
            // 
            this.btnDataUpDate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnDataUpDate.BackColor = Color.SpringGreen;
            this.btnDataUpDate.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnDataUpDate.ForeColor = Color.Black;
            this.btnDataUpDate.Location = new Point(1120, 5);
            this.btnDataUpDate.Name = "btnDataUpDate";
            this.btnDataUpDate.Size = new Size(120, 30);
            this.btnDataUpDate.TabIndex = 7;
            this.btnDataUpDate.Text = "最新状態に更新";
            this.btnDataUpDate.UseVisualStyleBackColor = false;
            this.btnDataUpDate.Click += new EventHandler(this.btnDataUpDate_Click);
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvMaster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMaster.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dgvMaster.BackgroundColor = Color.White;
            this.dgvMaster.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("ＭＳ 明朝", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMaster.ColumnHeadersHeight = 24;
            this.dgvMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column9,
            this.Column5,
            this.Column10,
            this.Column6,
            this.Column4,
            this.Column7,
            this.Column3,
            this.Column2,
            this.Column11,
            this.Column8});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("ＭＳ 明朝", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = Color.LightSeaGreen;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvMaster.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMaster.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvMaster.EnableHeadersVisualStyles = false;
            this.dgvMaster.Location = new Point(10, 103);
            this.dgvMaster.MultiSelect = false;
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowHeadersWidth = 20;
            this.dgvMaster.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaster.RowTemplate.Height = 24;
            this.dgvMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaster.Size = new Size(1260, 508);
            this.dgvMaster.TabIndex = 5;
            this.dgvMaster.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
            // 
            // Column1
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "№";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 50;
            // 
            // Column9
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column9.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column9.Frozen = true;
            this.Column9.HeaderText = "営業部署";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 135;
            // 
            // Column5
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column5.Frozen = true;
            this.Column5.HeaderText = "営業担当者";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = DataGridViewTriState.False;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 135;
            // 
            // Column10
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column10.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column10.Frozen = true;
            this.Column10.HeaderText = "工事部署";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 135;
            // 
            // Column6
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column6.Frozen = true;
            this.Column6.HeaderText = "工事担当者";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = DataGridViewTriState.False;
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 135;
            // 
            // Column4
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column4.Frozen = true;
            this.Column4.HeaderText = "工　事　名　称";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = DataGridViewTriState.False;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 440;
            // 
            // Column7
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle10;
            this.Column7.Frozen = true;
            this.Column7.HeaderText = "施工状態";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = DataGridViewTriState.False;
            this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 150;
            // 
            // Column3
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "営業期";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = DataGridViewTriState.False;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Visible = false;
            this.Column3.Width = 5;
            // 
            // Column2
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "工事コード";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.False;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Visible = false;
            this.Column2.Width = 5;
            // 
            // Column11
            // 
            this.Column11.Frozen = true;
            this.Column11.HeaderText = "申請受付番号";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Resizable = DataGridViewTriState.False;
            this.Column11.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column11.Visible = false;
            this.Column11.Width = 5;
            // 
            // Column8
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column8.Frozen = true;
            this.Column8.HeaderText = "資材";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 60;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnHelp.BackColor = Color.Black;
            this.btnHelp.Font = new Font("MS UI Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = Color.White;
            this.btnHelp.Location = new Point(1249, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(30, 30);
            this.btnHelp.TabIndex = 116;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // FrmConstrMATLList
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(1280, 657);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblProcessTitil);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDataUpDate);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.dgvMaster);
            this.Font = new Font("ＭＳ 明朝", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FrmConstrMATLList";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.FrmConstructionList_FormClosing);
            this.Load += new EventHandler(this.FrmConstrMATLList_Load);
            this.SizeChanged += new EventHandler(this.FrmConstructionList_SizeChanged);
            this.KeyDown += new KeyEventHandler(this.FrmConstructionBaseInfoList_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.numUDConstPro)).EndInit();
            ((ISupportInitialize)(this.dgvMaster)).EndInit();
            this.ResumeLayout(false);

        }

        private Button btnEnd;
        private Label label1;
        private GroupBoxEx groupBox1;
        private Label label2;
        private ComboBoxEX cmbDepartment;
        private DataGridViewEX dgvMaster;
        private Label lblProcessTitil;
        private ComboBoxEX cmbConstructionPerson;
        private Label label3;
        private Button btnDataUpDate;
        private Label label4;
        /// <summary>
        /// ReadOnly, so the period can be changed only with the arrows, within the range set by
        /// SetInitnumUDConstPro.
        /// </summary>
        private NumericUpDown numUDConstPro;
        private Label label5;
        private Label label7;
        /// <summary>
        /// Checked in the designer, so the construction-side department and person filters apply
        /// until radioButton1 is chosen.
        /// </summary>
        private RadioButton radioButton2;
        /// <summary>
        /// The only radio button whose CheckedChanged is handled, and the one GetPersonString and
        /// GetDepartmentString read.
        /// </summary>
        private RadioButton radioButton1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column8;
        private Button btnHelp;

        #endregion
    }
}
