/*
 * Lists, for one construction period or year, the constructions that have request records, with
 * order amount, requested total, unrequested remainder, request count and billing split label,
 * grouped by construction-side person with blank rows between groups. Load fills the period
 * spinner and the department and person combos, shows or hides them by the login user's security
 * range, restores filters saved in the ClsExcute process parameters, and queries once. Filter
 * changes rebuild the dependent combos and call DataDisplay, which joins CreateInitSQL, the filter
 * helpers and CreateSecuritySQL into one query. Double-clicking a row saves the view state and
 * hands its construction code to the next process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmReqApprovalStatus : Form
    {
        #region 定数

        // ログ宣言
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //行選択時背景色
        static Color s_RowSelectBackColor = System.Drawing.Color.Blue;

        //行選択時文字色
        static Color s_RowSelectForeColor = System.Drawing.Color.White;

        /// <summary>
        /// Grid column indices, in the same order as the designer's Columns.AddRange list (Column1,
        /// Column4, Column7, Column6, Column3, Column9, Column8, Column5, Column2, Column10).
        /// Reordering either side shifts which cell SetToGridData fills and which cell the
        /// double-click reads the construction code from.
        /// </summary>
        private enum DispColumn
        {
            No = 0
            , ConstrPersonName
            , ConstrName
            , BillingSplit
            , TotalAmount
            , RequestAmount
            , UnpaidAmount
            , RequestCnt
            , ConstrCode
            , BillingSplitFlg
        }
        //検索で取得したデータのカラム並び
        private enum GetData
        {
            /// <summary>
            /// Indices into each result row. They follow the SELECT list in CreateInitSQL one for
            /// one, so PERSONCODE (3) reads E.PersonCode, the construction-side person, and
            /// BILLINGSPLITFLG (11) reads D.BillingSplitFlg; adding or moving a selected column
            /// means updating this enum too.
            /// </summary>
            CONSTRUCTIONCODE = 0
            , DEPARTMENTCODE
            , DEPARTMENTNAME
            , PERSONCODE
            , PERSONNAME
            , CONSTRUCTIONNAME
            , TOTALAMOUNT
            , REQUESTAMOUNT
            , UNPAIDAMOUNT
            , REQUESTCNT
            , MAINCONSTRUCTIONCODE
            , BILLINGSPLITFLG
        }

        #endregion

        #region メンバ変数・プロパティ

        /// <summary>実行フラグ</summary>
        private int m_ExecuteFlg;

        /// <summary>データ追加ボタン</summary>
        private bool m_DataAddtionButton;

        /// <summary>終了時の処理遷移を行わない</summary>
        private bool m_CloseingProcessOff;

        /// <summary>列サイズ退避領域</summary>
        private int[] m_CellSize;

        /// <summary>初期画面幅</summary>
        private int m_FormWidthSize;

        /// <summary>初期グリッド幅</summary>
        private int m_GridWidthSize;

        /// <summary>ヘルプ画面</summary>
        private FrmHelp helpfrm;

        /// <summary>請求分割フラグ</summary>
        private int m_BillingSplitFlg = -1;

        /// <summary>前回選択行</summary>
        private int m_BeforeGridRow = -1;

        public int ExecuteFlg
        {
            get { return m_ExecuteFlg; }
            set { m_ExecuteFlg = value; }
        }

        public bool DataAddtionButton
        {
            get { return m_DataAddtionButton; }
            set { m_DataAddtionButton = value; }
        }

        public int BillingSplitFlg
        {
            get { return m_BillingSplitFlg; }
            set { m_BillingSplitFlg = value; }
        }

        #endregion

        #region コンストラクタ・イベント

        public FrmReqApprovalStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The finalizer only asks for a collection and logs any exception instead of letting it
        /// escape, since an exception thrown out of a finalizer ends the process.
        /// </summary>
        ~FrmReqApprovalStatus()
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

        /// <summary>
        /// Runs on every close. SubProcessExecute sets the flag when moving forward to another
        /// process, and then ClsExcute.BackProcess is skipped; closing by the end button or the
        /// window's close box calls it.
        /// </summary>
        private void FrmReqApprovalStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 次処理へ遷移する場合は戻り処理を行わない
            if (m_CloseingProcessOff)
            {
                return;
            }
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// Clears the forward-transition flag so that FormClosing calls ClsExcute.BackProcess for
        /// this close.
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            m_CloseingProcessOff = false;
            this.Close();
        }

        /// <summary>
        /// Re-runs the query with the current filters; the department and person combos are not
        /// reloaded here.
        /// </summary>
        private void btnDataUpDate_Click(object sender, EventArgs e)
        {
            DataDisplay();
        }

        /// <summary>
        /// Order matters: the spinner range and value come first because both combo queries read
        /// the period; departments load before persons because the person list depends on the
        /// department; InitCombBox hides controls before InitDepPersonCode picks defaults;
        /// InitDisplayStyle records the designer column widths before any resizing; SetControlEvent
        /// attaches the radio handler last so setting the radios during setup starts no query.
        /// </summary>
        private void FrmReqApprovalStatus_Load(object sender, EventArgs e)
        {
            SetInitnumUDConstPro();
            SetcmbDepartment();
            SetcmbPersons();
            InitCombBox();
            InitDisplayStyle();
            InitDepPersonCode();
            InitDataLoad();
            SetControlEvent();
        }

        /// <summary>
        /// KeyPreview is on in the designer, so this sees Enter before the focused control does.
        /// Enter moves focus forward and Shift+Enter backward; Alt or Ctrl combinations pass
        /// through untouched. SuppressKeyPress keeps the focused control from also receiving the
        /// key.
        /// </summary>
        private void FrmReqApprovalStatus_KeyDown(object sender, KeyEventArgs e)
        {
            // Enterキーでフォーカスを移動する
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control)
            {
                this.ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Keeps one row painted with the selection colors: the previously highlighted index is
        /// repainted with its normal colors, then the new current row is painted. m_BeforeGridRow
        /// survives a reload, and DefaultRowChangeColor's bounds check covers an index that no
        /// longer exists.
        /// </summary>
        private void dgvMaster_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewEX dgvGridView = this.dgvMaster;
            if (dgvGridView.CurrentRow == null)
            {
                return;
            }

            if (m_BeforeGridRow >= 0)
            {
                DefaultRowChangeColor(m_BeforeGridRow);
            }
            m_BeforeGridRow = dgvGridView.CurrentRow.Index;
            SelectRowChangeColor(m_BeforeGridRow);
        }

        /// <summary>
        /// A new period changes which departments and persons exist, so both combos are reloaded,
        /// departments first, before the grid is refreshed.
        /// </summary>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            SetcmbDepartment();
            SetcmbPersons();
            DataDisplay();
        }

        /// <summary>
        /// Attached only by SetcmbDepartment after it fills the combo. A department change narrows
        /// the person list, so persons are reloaded before the query runs.
        /// </summary>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            SetcmbPersons();
            DataDisplay();
        }

        /// <summary>
        /// When a person is picked while no department is selected, SetPerosonToDepartment fills in
        /// that person's department and reloads the persons; if that lookup fails or finds nothing,
        /// the grid is left as it was.
        /// </summary>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            if (!SetPerosonToDepartment())
            {
                return;
            }
            DataDisplay();
        }

        /// <summary>
        /// Wired only to radioButton1 by SetControlEvent. Both radios sit in groupBox1, so
        /// switching either way changes radioButton1's Checked state and this fires once per
        /// switch.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            DataDisplay();
        }

        /// <summary>
        /// Minimized is ignored. Maximizing spreads the extra grid width over the visible columns;
        /// returning to Normal restores the widths recorded in InitDisplayStyle.
        /// </summary>
        private void FrmReqApprovalStatus_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            if (this.WindowState == FormWindowState.Maximized)
            {
                CellSizeChangesWhenChangingScreenSize(false);
                return;
            }
            if (this.WindowState == FormWindowState.Normal)
            {
                CellSizeChangesWhenChangingScreenSize(true);
            }
        }

        /// <summary>
        /// On mouse release shows, in lblCellTotal, the average, count and sum of the selected
        /// cells, passed to CommonDefine.s_CalculateCellFormat as {0}, {1} and {2}. The label is
        /// cleared first, so any early return leaves it empty.
        /// </summary>
        private void dgvMaster_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridViewEX dgvGridView = (DataGridViewEX)sender;
                lblCellTotal.Text = string.Empty;

                double dTotal = 0;
                int iCellCnt = 0;
                int iNumericCnt = 0;

                // 選択セルの合計を求める
                foreach (DataGridViewCell cell in dgvGridView.SelectedCells)
                {
                    DataGridViewCell target = dgvGridView.Rows[cell.RowIndex].Cells[cell.ColumnIndex];
                    if (CommonMotions.chkObjectIsNull(target)) continue;
                    if (CommonMotions.chkCellBlank(target.Value)) continue;

                    // iCellCnt counts every non-blank cell and dTotal adds cnvDouble of each, but
                    // only cells accepted by chkNumeric count toward the divisor of the average.
                    // Example: three non-blank cells totalling 3,500 where two pass chkNumeric
                    // give an average of 3,500 / 2 = 1,750.
                    iCellCnt++;
                    dTotal += CommonMotions.cnvDouble(target.Value);
                    if (CommonMotions.chkNumeric(target.Value, false))
                    {
                        iNumericCnt++;
                    }
                }

                // Nothing is shown for a single cell, a zero total or no numeric cells.
                if (iCellCnt <= 1 || dTotal == 0 || iNumericCnt == 0)
                {
                    return;
                }

                // A whole total uses '#,#' on the truncated value (3500 gives '3,500'); a
                // fractional total keeps two decimals instead (1234.5 gives '1,234.50').
                string strTotal = CommonMotions.cnvTruncate(dTotal).ToString("#,#");
                if (dTotal - Math.Floor(dTotal) != 0)
                {
                    strTotal = dTotal.ToString("#,#.00");
                }

                // The average is truncated by cnvTruncate before formatting, while the total keeps
                // its decimals when it has any.
                lblCellTotal.Text = string.Format(CommonDefine.s_CalculateCellFormat
                                                    , CommonMotions.cnvTruncate(dTotal / iNumericCnt).ToString("#,#")
                                                    , iCellCnt.ToString("#,#")
                                                    , strTotal);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Header double-clicks (row -1) and an empty grid are ignored. Separator and padding rows
        /// have no construction name, so they are skipped too; otherwise the hidden ConstrCode
        /// column of the current row is converted and passed on.
        /// </summary>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (dgvMaster.RowCount == 0)
            {
                return;
            }
            // 空行は処理しない
            if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstrName].Value))
            {
                return;
            }

            int iConstrCode = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstrCode].Value);
            SubProcessExecute(iConstrCode);
        }

        /// <summary>
        /// helpfrm holds the single open help window; while it is set, further clicks do nothing.
        /// FrmHelp_FormClosed clears it so the button can open a new window.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // 既に表示中なら何もしない
                if (helpfrm != null)
                {
                    return;
                }

                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = 47;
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
        /// Disposes the closed help window, clears the field so btnHelp_Click can open another, and
        /// brings this form back to the front.
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                helpfrm.Dispose();
                helpfrm = null;
                System.GC.Collect();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region SQL作成

        ///<summary>セキュリティSQL作成</summary>
        /// <param name="strSQL">生成するSQL文</param>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            // Appends, to strSQL, row-visibility conditions on alias B for the login user. Every
            // fragment starts with ' And', so it must follow an existing WHERE. The administrator
            // person code, or a security range equal to SecurityRangeList[0], adds nothing; ranges
            // at index 1 and 2 add the same organization-wide clause; index 3 adds an own-records
            // clause; any other range adds nothing.
            try
            {
                int iAdmin = 0;
                int iSecRange_AllRange = 1;
                int iSecRange_WithinDep = 2;
                int iSecRange_OwnBusiness = 3;
                // Status keys are looked up by their display text in CommonDefine.ProjectsStatus;
                // First throws when no entry has that text, and the catch below then logs and
                // returns.
                int iConStep_Base = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                int iConStep_TransDep = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key;

                //ログインユーザーが管理者か
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    // For ranges 1 and 2 a record is visible when the user is its sales person or
                    // belongs, through PERSONDEPARTMENTMASTER, to its sales department; or when
                    // its status is at or past iConStep_Base and the user is, or shares a
                    // department with, its construction, sub-construction or instructor person; or
                    // when it is at or past iConStep_Base with construction person 0; or when it
                    // has the iConStep_TransDep status and TransferConstruction equals the user's
                    // department.
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[iAdmin].Key)
                    {
                        if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[iSecRange_AllRange].Key
                        || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[iSecRange_WithinDep].Key)
                        {
                            //組織内営業・工事データをアクセス
                            strSQL.Append(" And (");

                            //（自案件・見積中）の条件
                            strSQL.AppendFormat("(B.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("    Or B.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                            strSQL.AppendFormat("                   WHERE A1.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);

                            //（見積提出・受注決定以降の案件）の条件
                            strSQL.AppendFormat(" Or (B.ConstructionStatusFlg >= {0}", iConStep_Base);

                            //（組織内の工事・営業・工事進行のみ）の条件
                            strSQL.Append(" And (");

                            //工事
                            strSQL.AppendFormat("(B.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("    Or B.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                            strSQL.AppendFormat("                    WHERE A2.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            //工事副
                            strSQL.AppendFormat(" Or (B.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("        Or B.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
                            strSQL.AppendFormat("                          WHERE A3.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            //工事進行者
                            strSQL.AppendFormat(" Or (B.ConstructionInstructor = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append("        Or B.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                            strSQL.AppendFormat("                          WHERE A4.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);

                            //（組織内の工事・営業・工事進行のみ）の条件終
                            strSQL.Append(")");

                            //（見積提出・受注決定以降の案件）の条件終
                            strSQL.Append(")");

                            //（見積提出・受注決定以降の案件）で工事担当者無しの条件
                            strSQL.AppendFormat(" Or (B.ConstructionStatusFlg >= {0} And B.ConstructionPersonCode = 0)", iConStep_Base);

                            //（部署引継）の条件
                            strSQL.AppendFormat(" Or (B.ConstructionStatusFlg = {0}", iConStep_TransDep);
                            // The closing '))' ends both the transfer condition and the outer '
                            // And (' opened at the start of this branch, keeping the parentheses
                            // balanced.
                            strSQL.AppendFormat(" And B.TransferConstruction = {0}))"
                                                , CommonMotions.LoginUserData.DepartmentCode);
                        }
                        else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[iSecRange_OwnBusiness].Key)
                        {
                            //自営業者データをアクセスする
                            strSQL.AppendFormat(" And (B.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            // The own-business range compares with a strict '>' against
                            // iConStep_Base, unlike the '>=' above, and matches only the user's
                            // own person code, with no department lookups.
                            strSQL.AppendFormat(" Or (B.ConstructionStatusFlg > {0}", iConStep_Base);
                            strSQL.AppendFormat(" And (B.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or B.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or B.ConstructionInstructor = {0})))", CommonMotions.LoginUserData.PersonCode);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", e.Message, strSQL);
            }
        }

        /// <summary>人コード絞込SQL作成処理</summary>
        /// <returns>SQL文</returns>
        private string GetPersonString()
        {
            // Returns an ' AND ...' fragment for the selected person, or an empty string when none
            // is selected (code 0) or on error. The fragment is built only while radioButton1 is
            // visible, so when DispAllCombBoxControl(false) has hidden the radios no person filter
            // comes from here. The sales radio matches B.SalesPersonCode; the construction radio
            // matches any of the three construction-side person columns, all bound to the same
            // {0}.
            try
            {

                StringBuilder strWhere = new StringBuilder();

                int iPersonCode = GetConstructionPersonCode();

                if (iPersonCode == 0)
                {
                    return strWhere.ToString();
                }
                if (radioButton1.Visible == true)
                {
                    if (radioButton1.Checked == true)
                    {
                        strWhere.AppendFormat(" AND B.SalesPersonCode = {0}", iPersonCode);
                    }
                    else
                    {
                        strWhere.AppendFormat(" AND (B.ConstructionPersonCode = {0} OR B.ConstrSubPersonCode = {0} OR B.ConstructionInstructor = {0})", iPersonCode);
                    }
                }

                return strWhere.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>部署絞込SQL作成処理</summary>
        /// <returns>SQL文</returns>
        private string GetDepartmentString()
        {
            // Returns an ' AND ...' fragment matching department code and name against D (sales
            // side) or E (construction side), or an empty string when GetDepartmentCode gives 0.
            // With a person selected and the department combo visible, only the side chosen by the
            // radios is checked; otherwise a record passes when either side matches. Example:
            // department 5 with no person gives ' AND ((D.DEPARTMENTCODE = 5 And D.DEPARTMENTNAME
            // = ...) OR (E.DEPARTMENTCODE = 5 And E.DEPARTMENTNAME = ...))'.
            try
            {

                StringBuilder strWhere = new StringBuilder();

                int iDepCode = GetDepartmentCode();

                if (iDepCode == 0)
                {
                    return strWhere.ToString();
                }

                // The combo text is compared with DEPARTMENTNAME as well as the code, so a record
                // whose stored name differs from the current combo text does not match; the name
                // is passed through MySqlHelper.EscapeString because it is placed inside a quoted
                // literal.
                string strDepName = MySqlHelper.EscapeString(cmbDepartment.Text);
                int iPersonCode = GetConstructionPersonCode();
                bool isSelectPerson = false;
                if (iPersonCode != 0) { isSelectPerson = true; }

                if (isSelectPerson && cmbDepartment.Visible == true)
                {
                    if (radioButton1.Checked == true)
                    {
                        //営業期のみ
                        strWhere.AppendFormat(" AND (D.DEPARTMENTCODE = {0} And D.DEPARTMENTNAME = '{1}')"
                                                , iDepCode, strDepName);
                    }
                    else
                    {
                        //工事期のみ
                        strWhere.AppendFormat(" AND (E.DEPARTMENTCODE = {0} And E.DEPARTMENTNAME = '{1}')"
                                                , iDepCode, strDepName);
                    }
                }
                else
                {
                    strWhere.AppendFormat(" AND ((D.DEPARTMENTCODE = {0} And D.DEPARTMENTNAME = '{1}')"
                                            , iDepCode, strDepName);
                    strWhere.AppendFormat(" OR (E.DEPARTMENTCODE = {0} And E.DEPARTMENTNAME = '{1}'))"
                                                , iDepCode, strDepName);
                }

                return strWhere.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// Builds the whole query into strSQL: derived table B (grouped construction rows), J
        /// (construction name), A (request totals), D (sales side) and E (construction side), then
        /// the department, person and security filters and the ordering. The SELECT list order is
        /// what GetData indexes. On an exception the partly built text stays in strSQL and is only
        /// logged.
        /// </summary>
        private void CreateInitSQL(ref StringBuilder strSQL)
        {
            string strErr = "";

            try
            {
                int iConSatus_NotAccept = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;
                int iAppoval_RequestApproval = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;

                // The security conditions go into a separate builder first because they are
                // appended after the department and person filters, at the end of the WHERE
                // clause.
                StringBuilder sb = new StringBuilder();

                //管理項目
                CreateSecuritySQL(ref sb);

                strSQL.Append("select");
                strSQL.Append(" B.ConstructionCode"); 
                strSQL.Append(", E.DepartmentCode"); 
                strSQL.Append(", E.DEPARTMENTNAME");
                strSQL.Append(", E.PersonCode");
                strSQL.Append(", E.PersonName");
                strSQL.Append(", J.DetailString");
                strSQL.Append(", B.OrdersDecisionPrice");
                strSQL.Append(", A.REQUESTAMOUNT");
                // Unrequested amount is the order price minus the requested total, with no
                // requests counted as 0; for example 1,000,000 − 400,000 gives 600,000.
                strSQL.Append(", (B.OrdersDecisionPrice - ifnull(A.REQUESTAMOUNT,0))");
                strSQL.Append(", A.REQUESTCNT");
                strSQL.Append(", A.MAINCONSTRUCTIONCODE");
                strSQL.Append(", D.BillingSplitFlg");
                strSQL.Append(" From");

                //工事
                strSQL.Append(" (SELECT");
                strSQL.Append("    MIN(ConstructionCode) AS ConstructionCode");
                strSQL.Append("  , MIN(ConstructionYear) AS ConstructionYear"); //通常・・使用しない
                strSQL.Append("  , MIN(SalesPersonCode) AS SalesPersonCode");
                strSQL.Append("  , MIN(SalesDepCode) AS SalesDepCode");
                strSQL.Append("  , MIN(ConstructionPersonCode) AS ConstructionPersonCode");
                strSQL.Append("  , MIN(ConstrDepCode) AS ConstrDepCode");
                strSQL.Append("  , MIN(CONSTRSUBPERSONCODE) AS CONSTRSUBPERSONCODE");
                strSQL.Append("  , MIN(ConstrSubDepCode) AS ConstrSubDepCode");
                strSQL.Append("  , MIN(ConstructionInstructor) AS ConstructionInstructor");
                strSQL.Append("  , MIN(ConstrInstrDepCode) AS ConstrInstrDepCode");
                strSQL.Append("  , MIN(TransferConstruction) AS TransferConstruction");
                // BasePeriodYear switches every period filter and the ConstructionPeriod column
                // between ConstructionPeriod and ConstructionYear; the spinner value is compared
                // with whichever is chosen, here and again in D and E below.
                if (CommonMotions.BasePeriodYear() == true)
                {
                    strSQL.Append("  , MIN(ConstructionPeriod) AS ConstructionPeriod");
                }
                else
                {
                    strSQL.Append("  , MIN(ConstructionYear) AS ConstructionPeriod"); //通常・・使用しない
                }
                strSQL.Append("  , MIN(ConstructionStatusFlg) AS ConstructionStatusFlg");
                strSQL.Append("  , SUM(OrdersDecisionPrice) AS OrdersDecisionPrice");
                strSQL.Append("  FROM");
                strSQL.Append("  constructionbaseinfo");
                strSQL.Append(" WHERE");
                if (CommonMotions.BasePeriodYear() == true)
                {
                    strSQL.AppendFormat(" (ConstructionPeriod = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" (ConstructionYear = {0}", numUDConstPro.Value);
                }
                // Rows whose status equals the key found for '非 受 注' are left out before grouping.
                strSQL.AppendFormat(" AND (ConstructionStatusFlg != {0}))", iConSatus_NotAccept);
                strSQL.Append("  GROUP BY");
                // Grouping on the code divided by 100 merges codes that share all but their last
                // two digits into one row: 12300 and 12301 become one row with ConstructionCode
                // 12300 (the MIN) and both OrdersDecisionPrice values summed. The other MIN
                // columns are taken independently, so they may come from different rows of the
                // group.
                strSQL.Append("  TRUNCATE(ConstructionCode / 100, 0)");
                strSQL.Append("  ) AS B");

                strSQL.Append(" INNER JOIN constructionbaseinfodetail AS J");
                strSQL.Append("       ON (J.ConstructionCode = B.ConstructionCode");
                // J supplies the construction-name detail row; being an inner join, it drops
                // constructions that have no such detail.
                strSQL.AppendFormat(" AND J.DetailNo = {0})", (int)CommonDefine.BasicInfoDetailNo.ConstructionName);

                //請求
                strSQL.Append(" LEFT JOIN ");
                // A totals REQUESTAMOUNT per MAINCONSTRUCTIONCODE over requestdata rows joined to
                // their requesthead; REQUESTCNT counts the requestdata rows in each group.
                strSQL.Append(" (SELECT");
                strSQL.Append("    AA.MAINCONSTRUCTIONCODE");
                strSQL.Append("    ,SUM(AH.REQUESTAMOUNT) AS REQUESTAMOUNT");
                strSQL.Append("    ,COUNT(1) AS REQUESTCNT");
                strSQL.Append("  FROM");
                strSQL.Append("  requestdata AS AA");
                strSQL.Append("  LEFT JOIN requesthead AS AH");
                strSQL.Append("       ON AA.REQUESTNO = AH.REQUESTNO");
                strSQL.Append("  GROUP BY");
                strSQL.Append("       AA.MAINCONSTRUCTIONCODE"); //グループ化
                strSQL.Append("  ) AS A");
                strSQL.Append("       On B.ConstructionCode = A.MAINCONSTRUCTIONCODE");

                //営業部・担当者
                strSQL.Append(" LEFT JOIN (SELECT");

                // D carries the sales person, sales department code and name for each base-info
                // row of the same period, without grouping, and is joined to B on B's
                // representative (MIN) code.
                strSQL.Append(" CA.CONSTRUCTIONCODE");
                strSQL.Append(", CA.SALESPERSONCODE As PERSONCODE");
                strSQL.Append(", CB.PERSONNAME As PERSONNAME");
                strSQL.Append(", ifnull(CA.SalesDepCode, 0) As DEPARTMENTCODE");
                strSQL.Append(", ifnull(CD.DetailString, '') As DEPARTMENTNAME");
                strSQL.Append(", ifnull(CB.DISPLAYORDER, 99999) As MANDISPORDER");
                strSQL.Append(", ifnull(CC.DISPLAYORDER, 99999) As DEPDISPORDER");
                strSQL.Append(", CA.BillingSplitFlg");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO CA");

                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER CB");
                strSQL.Append("      ON CA.SALESPERSONCODE = CB.PERSONCODE");

                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER CC");
                strSQL.Append("      ON CA.SalesDepCode = CC.DEPARTMENTCODE");

                strSQL.Append(" LEFT JOIN constructionbaseinfodetail As CD");
                strSQL.Append("      ON CD.ConstructionCode = CA.ConstructionCode");
                strSQL.AppendFormat(" And CD.DetailNo = {0}",
                                    (int)CommonDefine.BasicInfoDetailNo.SalesDepName);

                if (CommonMotions.BasePeriodYear() == true)
                {
                    strSQL.AppendFormat(" WHERE CA.CONSTRUCTIONPERIOD = {0}) D"
                                            , numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" WHERE CA.ConstructionYear = {0}) D"
                                            , numUDConstPro.Value);
                }

                strSQL.Append(" ON B.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE");


                //工事部・担当者
                strSQL.Append(" LEFT JOIN (SELECT");

                // E mirrors D for the construction person and construction department; its
                // DepartmentCode and PersonCode drive the outer ORDER BY and the person grouping
                // in SetToGridData.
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
                strSQL.AppendFormat(" And DD.DetailNo = {0}",
                                    (int)CommonDefine.BasicInfoDetailNo.ConstrDepName);

                if (CommonMotions.BasePeriodYear() == true)
                {
                    strSQL.AppendFormat(" WHERE DA.CONSTRUCTIONPERIOD = {0}) E"
                                            , numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" WHERE DA.ConstructionYear = {0}) E"
                                            , numUDConstPro.Value);
                }

                strSQL.Append(" ON B.CONSTRUCTIONCODE = E.CONSTRUCTIONCODE");

                strSQL.Append(" WHERE");
                // The equality with A.MAINCONSTRUCTIONCODE discards B rows that found no request
                // group, so although A is left-joined, only constructions with at least one
                // request row are listed.
                strSQL.Append(" (B.ConstructionCode = A.MAINCONSTRUCTIONCODE)");

                //部署絞込
                strSQL.Append(GetDepartmentString());
                //人絞込
                strSQL.Append(GetPersonString());

                strSQL.Append(sb.ToString());

                // Ordering by construction department, then construction person, keeps each
                // person's rows together, which SetToGridData needs to insert one blank row per
                // change of person.
                strSQL.Append(" ORDER BY");
                strSQL.Append("  E.DepartmentCode ASC");
                strSQL.Append(", E.PersonCode ASC");
                strSQL.Append(", B.ConstructionCode ASC");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", ex.Message, strSQL, strErr);
            }
        }

        /// <summary>SELECT文に対しての取得データをグリッドにセットする
        /// </summary>
        /// <param name="arData"></param>
        private void SetToGridData(ArrayList arData)
        {
            // Adds one grid row per result row in query order, numbering them from 1; blank
            // separator rows take no number. Amounts go through cnvInt and '#,0', so zero prints
            // as '0'; the construction code and billing split flag fill the two hidden columns at
            // the end.
            try
            {
                DataGridViewEX dgvGridView = this.dgvMaster;

                int iRow = 1;
                int iConTemp = -1;

                string strLvalue = string.Empty;
                string strTemp = string.Empty;
                string strRvalue = string.Empty;

                foreach (object[] objData in arData)
                {
                    strTemp = iRow++.ToString();
                    strLvalue = string.Empty;
                    strLvalue = CommonMotions.cnvString(objData[(int)GetData.CONSTRUCTIONNAME]);
                    strRvalue = string.Empty;

                    int iBillingSplitFlg = CommonMotions.cnvInt(objData[(int)GetData.BILLINGSPLITFLG]);
                    // Flag values 0 and 1 map to the two billing labels; any other value leaves
                    // the billing split column empty while the raw flag still goes into the hidden
                    // column.
                    switch (iBillingSplitFlg)
                    {
                        case 0:
                            strRvalue = "完了後一括";
                            break;
                        case 1:
                            strRvalue = "出 来 高";
                            break;
                        default:
                            break;
                    }

                    int iConCode = CommonMotions.cnvInt(objData[(int)GetData.PERSONCODE]);
                    // A blank row is added when the person code changes, but only after a positive
                    // code. Example: codes 5, 5, 7 give rows 1, 2, blank, 3; after a row with code
                    // 0 no separator is added.
                    if (iConTemp > 0 && iConTemp != iConCode)
                    {
                        dgvGridView.Rows.Add(1);
                    }
                    iConTemp = iConCode;

                    dgvGridView.Rows.Add(new Object[] {strTemp
                                                        , CommonMotions.cnvString(objData[(int)GetData.PERSONNAME])
                                                        , strLvalue
                                                        , strRvalue
                                                        , CommonMotions.cnvInt(objData[(int)GetData.TOTALAMOUNT]).ToString("#,0")
                                                        , CommonMotions.cnvInt(objData[(int)GetData.REQUESTAMOUNT]).ToString("#,0")
                                                        , CommonMotions.cnvInt(objData[(int)GetData.UNPAIDAMOUNT]).ToString("#,0")
                                                        , CommonMotions.cnvInt(objData[(int)GetData.REQUESTCNT]).ToString("#,0")
                                                        , CommonMotions.cnvInt(objData[(int)GetData.CONSTRUCTIONCODE])
                                                        , iBillingSplitFlg });
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>グリッド表示処理</summary> 
        private void DataDisplay()
        {
            // Replaces all grid rows with a fresh query result after switching off sorting on
            // every column. The connection is closed in finally, and the grid is then padded with
            // empty rows up to CommonDefine.s_MaxInitLineCount whether or not the query succeeded:
            // with 12 result rows and a minimum of 30, 18 blank rows are added.
            IOConstructionBaseInfo acsCmnMas = new IOConstructionBaseInfo();

            try
            {

                // ソートの解除
                foreach (DataGridViewColumn dc in this.dgvMaster.Columns)
                {
                    dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // 表示行の消去
                this.dgvMaster.Rows.Clear();

                // 検索条件の作成
                StringBuilder strSql = new StringBuilder();
                CreateInitSQL(ref strSql);

                // 工事基本情報マスタから対象となる工事基本情報を取得する。          
                ArrayList result = new ArrayList();
                // When ExecuteReader reports failure, the grid stays cleared apart from the
                // padding added in finally.
                if (acsCmnMas.ExecuteReader(strSql.ToString(), ref result, true))
                {
                    // データグリッドビューにデータをセットする
                    SetToGridData(result);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                acsCmnMas.close();
                acsCmnMas = null;
                if (this.dgvMaster.RowCount < CommonDefine.s_MaxInitLineCount)
                {
                    this.dgvMaster.RowCount += CommonDefine.s_MaxInitLineCount - this.dgvMaster.RowCount;
                }
            }
        }

        /// <summary>起動時の呼出データより保存データを再生しロードする</summary>
        private void InitDataLoad()
        {
            // Loads the grid once, then restores the scroll position, selected row and sort that
            // SubProcessExecute saved for the current process point. The slot indices come from
            // CommonDefine.SaveDatasPerson and must line up with the order in which
            // SubProcessExecute adds its integers; each step runs only when the list is long
            // enough to hold its slot.
            try
            {
                DataGridViewEX dgvGridView = this.dgvMaster;
                int iProcesPoint = ClsExcute.GetNowProcessPoint();

                //グリッドビューを初期化
                dgvGridView.Rows.Clear();
                DataDisplay();

                if (ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Count > (int)CommonDefine.SaveDatasPerson.Row)
                {
                    //前回表示していた位置を復元し、選択した状態にする。
                    dgvGridView.FirstDisplayedScrollingRowIndex = ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter[(int)CommonDefine.SaveDatasPerson.Disp];
                    // The saved values are row positions, not constructions, so after the data
                    // changes they land on whatever row now sits at that position.
                    dgvGridView.Rows[ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter[(int)CommonDefine.SaveDatasPerson.Row]].Selected = true;
                }

                if (ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Count > (int)CommonDefine.SaveDatasPerson.SortCol)
                {
                    //ソートカラム
                    DataGridViewColumn sortCol = dgvGridView.Columns[ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter[(int)CommonDefine.SaveDatasPerson.SortCol]];
                    // A saved order of 1 means ascending and anything else descending;
                    // SubProcessExecute stores (int)SortOrder in this slot.
                    ListSortDirection iSort = (ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter[(int)CommonDefine.SaveDatasPerson.SortOrder] == 1) ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    dgvGridView.Sort(sortCol, iSort);
                }

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// Records the form width, grid width and every column width as they stand at load;
        /// CellSizeChangesWhenChangingScreenSize adds to these recorded values, so they must be
        /// captured before any resizing happens.
        /// </summary>
        private void InitDisplayStyle()
        {
            //初期画面状態のサイズを一応確保しておく
            m_FormWidthSize = this.Width;

            DataGridViewEX dgvGridView = this.dgvMaster;

            // グリッドサイズを確保
            m_GridWidthSize = dgvGridView.Width;

            // 列数を取得
            int iCellCnt = dgvGridView.ColumnCount;

            // 列数分のサイズ保管領域を確保
            m_CellSize = new int[iCellCnt];

            // 列サイズを退避
            foreach (DataGridViewColumn dc in dgvGridView.Columns)
            {
                m_CellSize[dc.Index] = dc.Width;
            }

            //初期表示は工事担当者で表示
            this.radioButton2.Checked = true;
        }

        /// <summary>
        /// In the Normal state (bNormal true) each column returns to its recorded width. When
        /// maximized, the extra width is spread evenly over visible columns against the original
        /// grid width minus the recorded widths of hidden columns. Example: grid grows from 1260 to
        /// 1900 with 200 of hidden width and 8 visible columns, so (1900 − 1060) / 8 = 105 is added
        /// to each. Integer division drops any remainder, and hidden columns receive the addition
        /// too.
        /// </summary>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            try
            {
                DataGridViewEX dgvGridView = this.dgvMaster;

                // 数セルの幅を設定
                int iAddCellSize = 0;

                if (bNormal == false)
                {
                    int iCellVisibleCnt = 0;
                    int iCellSizeSum = 0;
                    int iNotVisibleSize = 0;

                    for (int j = 0; j < m_CellSize.Length; j++)
                    {
                        iCellSizeSum += m_CellSize[j];

                        if (dgvGridView.Columns[j].Visible == true)
                        {
                            iCellVisibleCnt++;
                        }
                        else
                        {
                            iNotVisibleSize += m_CellSize[j];
                        }
                    }

                    // 列を拡張する数
                    iAddCellSize = (dgvGridView.Width - (m_GridWidthSize - iNotVisibleSize)) / iCellVisibleCnt;
                }
                // 1列分のサイズを再設定
                for (int i = 0; i < dgvGridView.ColumnCount; i++)
                {
                    dgvGridView.Columns[i].Width = m_CellSize[i] + iAddCellSize;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>表示条件を保存して次の処理へ遷移する</summary>
        /// <param name="para_ConstructionCode">工事番号</param>
        private void SubProcessExecute(int para_ConstructionCode = 0)
        {
            // Saves the filters and grid state for the current process point, queues the next
            // process with the construction code, and closes. Layout: StringSaveParameter[0] is
            // the period; BoolSaveParameter[0] is added, as true, only when the construction radio
            // is checked; IntSaveParameter holds department, person, first displayed row and
            // current row, then sort column and order only when the grid is sorted.
            // InitDepPersonCode and InitDataLoad read these back by position.
            try
            {
                DataGridViewEX dgvGridView = this.dgvMaster;
                int iProcesPoint = ClsExcute.GetNowProcessPoint();

                // 戻り時の表示条件を保存する
                ClsExcute.ClearSaveParameter(iProcesPoint);
                ClsExcute.ProcControlPara[iProcesPoint].StringSaveParameter.Add(this.numUDConstPro.Value.ToString());
                if (this.radioButton2.Checked)
                {
                    ClsExcute.ProcControlPara[iProcesPoint].BoolSaveParameter.Add(true);
                }
                ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Add(CommonMotions.cnvInt(this.cmbDepartment.SelectedValue));
                ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Add(CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue));
                ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Add(dgvGridView.FirstDisplayedScrollingRowIndex);
                ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Add(dgvGridView.CurrentRow.Index);
                if (dgvGridView.SortedColumn != null)
                {
                    ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Add(dgvGridView.SortedColumn.Index);
                    ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Add((int)dgvGridView.SortOrder);
                }

                // 次の処理へ工事番号を渡す
                iProcesPoint = ClsExcute.NextProcess(31);
                ClsExcute.ProcControlPara[iProcesPoint].IntExecParameter.Add(para_ConstructionCode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Runs even after an exception: the flag makes FormClosing skip
                // ClsExcute.BackProcess for this close.
                m_CloseingProcessOff = true;
                this.Close();
            }
        }

        /// <summary>コントロールのイベントを設定する</summary>
        private void SetControlEvent()
        {
            // The radio handler is attached here, after InitDisplayStyle and InitDepPersonCode
            // have set the radios, so those settings start no query.
            try
            {
                this.numUDConstPro.ValueChanged += new System.EventHandler(this.numUDConstPro_ValueChanged);
                this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        /// <summary>部署コードを戻す</summary>
        /// <returns></returns>
        private int GetDepartmentCode()
        {
            // Returns 0, meaning no department filter, when the combo lists more than two entries
            // (the blank one plus several departments) and the user's security rank equals
            // SecurityRankList[3]; otherwise the selected value through cnvInt. Errors are logged
            // and also give 0.
            try
            {
                int iLower = 3;
                //---All Target---
                if (this.cmbDepartment.Items.Count > 2)
                {
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[iLower].Key)
                    {
                        return 0;
                    }
                }

                return CommonMotions.cnvInt(this.cmbDepartment.SelectedValue);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}", e.Message);
                return 0;
            }
        }

        /// <summary>工事担当者コードを戻す</summary>
        /// <returns></returns>
        private int GetConstructionPersonCode()
        {
            // Selected person value through cnvInt; callers treat 0 or less as no person selected.
            try
            {
                return CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}", e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Chooses which filter controls appear from the login user's security range: the
        /// administrator code, range index 0 and range index 1 show all; range 2 hides the
        /// department combo and moves the rest left; range 3 hides the radios and both combos,
        /// which also turns off GetPersonString's filter. Any other range keeps the designer
        /// layout.
        /// </summary>
        private void InitCombBox()
        {
            try
            {
                int iAdmin = 0;
                int iSecRange_AllRange = 1;
                int iSecRange_WithinDep = 2;
                int iSecRange_OwnBusiness = 3;

                //ログインユーザーが管理者か
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode
                    || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[iAdmin].Key)
                {
                    DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[iSecRange_AllRange].Key )
                {
                    //COMBO表示
                    DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[iSecRange_WithinDep].Key)
                {
                    NonDispDepCombBox();
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[iSecRange_OwnBusiness].Key)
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
        /// Closes the gap left by the hidden department combo. With the designer sizes, the radios
        /// move to label2's X (294), label3 goes 10 px right of radioButton1 (294 + 77 + 10 = 381),
        /// and the person combo 10 px right of label3 (381 + 120 + 10 = 511).
        /// </summary>
        private void NonDispDepCombBox()
        {
            try
            {
                // 部署コンボを非表示
                this.label2.Visible = false;
                this.cmbDepartment.Visible = false;

                //位置を詰める
                System.Drawing.Point newRadioPoint1 = this.radioButton1.Location;
                System.Drawing.Point newRadioPoint2 = this.radioButton2.Location;
                newRadioPoint1.X = this.label2.Location.X;
                newRadioPoint2.X = this.label2.Location.X;
                this.radioButton1.Location = newRadioPoint1;
                this.radioButton2.Location = newRadioPoint2;

                System.Drawing.Point newlblPoint = label3.Location;
                newlblPoint.X = newRadioPoint1.X + this.radioButton1.Width + 10;
                label3.Location = newlblPoint;

                System.Drawing.Point cmbPoint = cmbConstructionPerson.Location;
                cmbPoint.X = label3.Location.X + this.label3.Width + 10;
                cmbConstructionPerson.Location = cmbPoint;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }



        /// <summary>
        /// bDsp true shows, and false hides, both radios, the department label and combo, and the
        /// person label and combo together.
        /// </summary>
        private void DispAllCombBoxControl(bool bDsp)
        {
            try
            {
                //全てのコンボボックスを表示する/しない
                this.radioButton1.Visible = bDsp;
                this.radioButton2.Visible = bDsp;
                this.label2.Visible = bDsp;
                this.cmbDepartment.Visible = bDsp;
                this.label3.Visible = bDsp;
                this.cmbConstructionPerson.Visible = bDsp;

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>工事年度の書式設定を行います。</summary>
        private void SetInitnumUDConstPro()
        {
            // Sets the spinner range from GetPeriodYearMinMax and its value to the current period.
            // The handler is detached while these are assigned so clamping or setting the value
            // reloads nothing before the rest of Load has run, and attached afterwards.
            try
            {
                // 初期値 
                int iMin = 0;
                int iMax = 0;

                //工事年度会計月を取得
                CommonMotions.GetPeriodYearMinMax(ref iMin, ref iMax);

                this.numUDConstPro.ValueChanged -= new System.EventHandler(this.numUDConstPro_ValueChanged);
                this.numUDConstPro.Minimum = iMin;
                this.numUDConstPro.Maximum = iMax;
                this.numUDConstPro.Value = CommonMotions.GetPeriodYear();
                this.numUDConstPro.ValueChanged += new System.EventHandler(this.numUDConstPro_ValueChanged);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>部署、人コードを初期化へセットする
        /// １：ログインユーザーの部署、人
        /// ２：工事日報から戻ってきた場合の部署、人
        /// </summary>
        private void InitDepPersonCode()
        {
            // With saved parameters (on return from the next process) it restores the period,
            // reloads departments, reselects the saved department, reloads persons and reselects
            // the saved person, in that order because each list depends on the choice before it.
            // Without them it selects the login user's department and person, unless several
            // departments are listed and the rank is not SecurityRankList[3], or the user is
            // marked general affairs; then the combos stay blank.
            try
            {
                //前回部署への引数があるか
                int iProcesPoint = ClsExcute.GetNowProcessPoint();
                if (ClsExcute.ProcControlPara[iProcesPoint].StringSaveParameter.Count > 0)
                {
                    //工事期
                    this.numUDConstPro.Value = CommonMotions.cnvInt(ClsExcute.ProcControlPara[iProcesPoint].StringSaveParameter[0]);
                    SetcmbDepartment();

                    if (ClsExcute.ProcControlPara[iProcesPoint].BoolSaveParameter.Count > 0
                        && ClsExcute.ProcControlPara[iProcesPoint].BoolSaveParameter[0] == true)
                    {
                        this.radioButton2.Checked = true;
                    }

                    if (ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Count > 0)
                    {
                        //営業コードで部署コンボボックスを検索する
                        this.cmbDepartment.SelectedValue = ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter[0];
                    }

                    SetcmbPersons();

                    if (ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter.Count > 1)
                    {
                        //営業コードで人コンボボックスを検索する
                        this.cmbConstructionPerson.SelectedValue = ClsExcute.ProcControlPara[iProcesPoint].IntSaveParameter[1];
                    }
                }
                else
                {
                    //ログインの部署を初期表示する

                    int iLower = 3;
                    //---Day Target---
                    if (this.cmbDepartment.Items.Count > 2)
                    {
                        if (CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[iLower].Key)
                        {
                            return;
                        }
                    }

                    //---All Target---
                    //総務部なら固定
                    if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
                    {
                        return;
                    }

                    //営業コードで部署コンボボックスを検索する
                    this.cmbDepartment.SelectedValue = CommonMotions.LoginUserData.DepartmentCode;
                    SetcmbPersons();
                    this.cmbConstructionPerson.SelectedValue = CommonMotions.LoginUserData.PersonCode;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>コンボボックスへデータセットを行う
        /// </summary>
        private void SetcmbDepartment()
        {
            // Refills the department combo for the spinner's period with a leading blank entry,
            // then reselects the department chosen before. The previous value is read first
            // because clearing the list drops the selection. TextChanged is detached while the
            // list is replaced, so clearing and refilling do not run cmbDepartment_TextChanged,
            // and the remove-then-add pair leaves one subscription. If the query fails the old
            // items stay.
            IOMDepartment acsDMaster = new IOMDepartment();
            try
            {
                int iDepCode = CommonMotions.cnvInt(this.cmbDepartment.SelectedValue);
                int iPeriod = (int)this.numUDConstPro.Value;
                // SQLの作成                
                StringBuilder strSql = new StringBuilder();

                CommonMotions.CreateDepCombBoxSQL(ref strSql, iPeriod, true, false, true);

                // データベースの格納用配列 
                ArrayList result = new ArrayList();

                // 検索結果の取得
                if (acsDMaster.ExecuteReader(strSql.ToString(), ref result, true) == false)
                {
                    return;
                }
                // 一旦コンボボックスの中身を取得する                
                List<KeyValuePair<int, string>> conboSet = new List<KeyValuePair<int, string>>();
                // Key 0 with empty text is the 'no department' entry that GetDepartmentString and
                // SetcmbPersons treat as unselected.
                conboSet.Add(new KeyValuePair<int, string>(0, ""));

                // コンボボックスの中身を作る 
                foreach (object[] dataRow in result)
                {
                    KeyValuePair<int, string> pair = new KeyValuePair<int, string>(CommonMotions.cnvInt(dataRow[(int)CommonDefine.GetDepartmentCombBox.Code]),
                                                                                     CommonMotions.cnvString(dataRow[(int)CommonDefine.GetDepartmentCombBox.Name]));
                    conboSet.Add(pair);
                }

                //イベント解除
                this.cmbDepartment.TextChanged -= new System.EventHandler(this.cmbDepartment_TextChanged);

                this.cmbDepartment.DataSource = null;
                this.cmbDepartment.Items.Clear();
                this.cmbDepartment.Text = "";

                // Comboboxにセットする
                ComboBoxAction.InitDataSetCombBox(this.cmbDepartment, conboSet, true);

                this.cmbDepartment.SelectedValue = iDepCode;

                //イベント復元
                this.cmbDepartment.TextChanged += new System.EventHandler(this.cmbDepartment_TextChanged);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                acsDMaster.close();
                acsDMaster = null;
            }
        }

        /// <summary>担当者コンボボックスへデータセットを行う
        /// </summary>
        private void SetcmbPersons()
        {
            // Refills the person combo for the period and for the department from
            // GetDepartmentCode, with a leading blank entry, then reselects the previous person.
            // When the department value is below 1 the previous person is dropped and value 0 is
            // selected instead. TextChanged is detached during the refill, as in SetcmbDepartment.
            IOMPersonInCharge acsPMaster = new IOMPersonInCharge();
            try
            {
                int iPersonCode = CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue);

                //部署未選択なら担当者をクリアする
                if (CommonMotions.cnvInt(this.cmbDepartment.SelectedValue) < 1)
                {
                    iPersonCode = 0;
                }

                // 工事年度
                int iPeriod = (int)this.numUDConstPro.Value;

                // 部署コンボボックス情報
                int iDep = GetDepartmentCode();

                // SQLの作成            
                StringBuilder strSql = new StringBuilder();

                CommonMotions.CreateManCombBoxSQL(ref strSql, iPeriod, iDep, 0, false, false, true);

                // データベースの格納用配列 
                ArrayList result = new ArrayList();

                // 検索結果の取得
                if (acsPMaster.ExecuteReader(strSql.ToString(), ref result, true) == false)
                {
                    return;
                }
                // 一旦コンボボックスの中身を取得する                
                List<KeyValuePair<int, string>> conboSet = new List<KeyValuePair<int, string>>();
                conboSet.Add(new KeyValuePair<int, string>(0, ""));

                // データ構造体
                PersonInChargeMaster perMas = new PersonInChargeMaster();

                // コンボボックスの中身を作る 
                foreach (object[] dataRow in result)
                {
                    // perMas is reused for every row; its code and name are copied into a new pair
                    // each time.
                    acsPMaster.Reader2Struct(dataRow, ref perMas);

                    KeyValuePair<int, string> pair = new KeyValuePair<int, string>(perMas.PersonCode, perMas.PersonName);
                    conboSet.Add(pair);
                }

                //イベント解除
                this.cmbConstructionPerson.TextChanged -= new System.EventHandler(this.cmbConstructionPerson_TextChanged);

                this.cmbConstructionPerson.DataSource = null;
                this.cmbConstructionPerson.Items.Clear();
                this.cmbConstructionPerson.Text = "";

                // Comboboxにセットする
                ComboBoxAction.InitDataSetCombBox(this.cmbConstructionPerson, conboSet, true);

                this.cmbConstructionPerson.SelectedValue = iPersonCode;
                //イベント
                this.cmbConstructionPerson.TextChanged += new System.EventHandler(this.cmbConstructionPerson_TextChanged);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                acsPMaster.close();
                acsPMaster = null;
            }
        }
        /// <summary>人コード情報より部署コードをセットする
        /// </summary>
        private bool SetPerosonToDepartment()
        {
            // Returns true without changes when no person is selected or a department is already
            // set. Otherwise it queries the person's department for the period, takes the third
            // column of the first row as the department code, selects it with TextChanged detached
            // so no extra query runs, and reloads the persons, which keeps the chosen person now
            // that a department is set. Query failure, no rows or an exception return false, and
            // the caller then skips DataDisplay.
            IOMPersonInCharge acsPIMaster = new IOMPersonInCharge();
            try
            {
                int iPersonCode = GetConstructionPersonCode();
                if (iPersonCode < 1)
                {
                    return true;
                }

                int iPeriod = (int)this.numUDConstPro.Value;

                //部署コンボが<指定なし>なら処理
                if (GetDepartmentCode() > 0)
                {
                    return true;
                }

                // SQLの作成            
                StringBuilder strSql = new StringBuilder();

                CommonMotions.CreateMan2DepInfoSQL(ref strSql, iPeriod, iPersonCode, DateTime.MinValue);

                // データベースの格納用配列 
                ArrayList result = new ArrayList();

                // 検索結果の取得
                if (acsPIMaster.ExecuteReader(strSql.ToString(), ref result, true) == false)
                {
                    return false;
                }

                if (result.Count < 1)
                {
                    return false;
                }
                object[] dataRow = (object[])result[0];

                PersonInChargeMaster perMas = new PersonInChargeMaster();

                perMas.DepartmentCode = CommonMotions.cnvInt(dataRow[2]);

                //イベント解除
                this.cmbDepartment.TextChanged -= new System.EventHandler(this.cmbDepartment_TextChanged);

                this.cmbDepartment.SelectedValue = perMas.DepartmentCode;

                //イベント
                this.cmbDepartment.TextChanged += new System.EventHandler(this.cmbDepartment_TextChanged);

                // 担当者情報再取得
                SetcmbPersons();

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                acsPIMaster.close();
                acsPIMaster = null;
            }
        }

        /// <summary>Rowの色変更</summary>
        /// <param name="CurRow">カレントRow</param>
        /// <param name="BackColor">新しい背景色</param>
        /// <param name="ForeColor">新しい文字色</param>
        private void SetRowColor(DataGridViewRow CurRow, Color BackColor, Color ForeColor)
        {
            // Sets per-cell style colors across every column of the row; cell-level styles take
            // precedence over the grid's default and alternating row styles until they are set
            // again.
            try
            {
                DataGridViewEX dgvGridView = this.dgvMaster;
                for (int i = 0; i < dgvGridView.ColumnCount; ++i)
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
        /// <summary>Row変更時（行選択状態)の背景色変更・常に1行色付け状態とする</summary>
        /// <param name="CurrentRow">カレント行番号</param>
        private void SelectRowChangeColor(int CurrentRow)
        {
            // Paints the row at the given index with the static selection colors, blue background
            // and white text.
            try
            {
                DataGridViewRow CurRow = this.dgvMaster.Rows[CurrentRow];
                SetRowColor(CurRow, s_RowSelectBackColor, s_RowSelectForeColor);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>Row変更時（行選択状態)の背景色変更を元に戻す</summary>
        /// <param name="CurrentRow">カレント行番号</param>
        private void DefaultRowChangeColor(int CurrentRow)
        {
            // Repaints a previously highlighted row with its unhighlighted colors: odd indices
            // take AlternatingRowsDefaultCellStyle, even ones RowsDefaultCellStyle. The index
            // check covers a row that no longer exists after a reload shrank the grid. The
            // designer sets only the alternating background, so colors read here may be empty,
            // which lets the cell fall back to inherited styles.
            try
            {
                DataGridViewEX dgvGridView = this.dgvMaster;

                if (CurrentRow >= dgvGridView.RowCount)
                {
                    return;
                }

                DataGridViewRow CurRow = dgvGridView.Rows[CurrentRow];
                Color backRowColor = System.Drawing.Color.White;
                Color foreRowColor = System.Drawing.Color.Black;

                if (CurrentRow % 2 != 0)
                {
                    backRowColor = dgvGridView.AlternatingRowsDefaultCellStyle.BackColor;
                    foreRowColor = dgvGridView.AlternatingRowsDefaultCellStyle.ForeColor;
                }
                else
                {
                    backRowColor = dgvGridView.RowsDefaultCellStyle.BackColor;
                    foreRowColor = dgvGridView.RowsDefaultCellStyle.ForeColor;
                }
                SetRowColor(CurRow, backRowColor, foreRowColor);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
