/*
 * Shows a modal list of construction cases read from the database and hands the one the user picks
 * back to the caller through properties. The caller sets PersonCode, PersonCharge, SelectType and
 * ProcessNo before showing the form, because the Load handler reads them once to pick one of five
 * SQL builders and fill the grid. Each builder returns rows with the same five positions (code,
 * name, two orderer values, person name), which ConstructionListDisplay maps onto the seven grid
 * columns before padding the grid with blank rows. Select, double-click, End and the optional
 * Unknown button record the outcome in EndButton and close the form. On a selection, the code, the
 * name and, for process 20, the orderer values are copied out of the current row.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using log4net;
using log4net.Config;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 工事案件選択
    /// </summary>
    public partial class FrmConstructionDiag : System.Windows.Forms.Form
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private readonly static ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 定数定義
        #region [DispGridColumn：表示用グリッド列挙子]
        /// <summary>
        /// 表示用グリッド列挙子
        /// </summary>
        private enum DispGridColumn
        {
            /// <summary>
            /// 表示順
            /// </summary>
            DisplayOrder,           
            /// <summary>
            /// 工事番号（表示用）
            /// </summary>
            DispConstructionCode,   
            /// <summary>
            /// 工事名称
            /// </summary>
            ConstructionName,       
            /// <summary>
            /// 工事担当者
            /// </summary>
            ConstructionPersonName, 
            /// <summary>
            /// 工事番号
            /// </summary>
            ConstructionCode,       
            /// <summary>
            /// 発注者区分
            /// </summary>
            OrderersDivision,       
            /// <summary>
            /// 発注者コード
            /// </summary>
            OrderersCode            
        }
        #endregion 
        #region [PersonChargePoint：能力区分]
        /// <summary>
        /// 能力区分：営業 or 施工 or どちらか
        /// </summary>
        public enum PersonChargePoint
        {
            /// <summary>
            /// 営業
            /// </summary>
            Sales,
            /// <summary>
            /// 施工 or 追加 or 最終請求
            /// </summary>
            Construction,
            /// <summary>
            /// どちらか
            /// </summary>
            Both,
        }
        #endregion
        #region [SelectConstructionType：選択区分番号]
        /// <summary>
        /// 工事案件：選択区分番号
        /// </summary>
        public enum SelectConstructionType
        {
            /// <summary>
            /// 全件
            /// </summary>
            All,
            /// <summary>
            /// 自分
            /// </summary>
            OwnOnGoing,
            /// <summary>
            /// 合同
            /// </summary>
            CombinedOrder,
            /// <summary>
            /// 分離
            /// </summary>
            SeparateBilling,
            /// <summary>
            /// 共有
            /// </summary>
            RengeOnGoing,
        }
        #endregion
        #endregion
        #region 内部変数定義
        /// <summary>
        /// 部門コード
        /// </summary>
        private int m_DepartmentCode = 0;
        /// <summary>
        /// 作業者コード
        /// </summary>
        private int m_PersonCode = 0;
        /// <summary>
        /// 工事案件名称
        /// </summary>
        private string m_ConstructionName = string.Empty;
        /// <summary>
        /// 能力区分
        /// </summary>
        private int m_PersonCharge = 0;
        /// <summary>
        /// 工程番号
        /// </summary>
        private int m_ProcessNo = 0;
        /// <summary>
        /// 工事案件コード
        /// </summary>
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 発注者 部門コード
        /// </summary>
        private int m_OrderCotegory = 0;
        /// <summary>
        /// 発注者 取引先コードコード
        /// </summary>
        private int m_OrdererCode = 0;
        /// <summary>
        /// 終了コード
        /// </summary>
        private DialogResult m_EndButton = DialogResult.None;
        /// <summary>
        /// 工事案件：選択区分番号
        /// </summary>
        private int m_SelectType = (int)SelectConstructionType.All;
        #endregion
        #region プロパティ領域
        /// <summary>
        /// 部門コード
        /// </summary>
        public int DepartmentCode
        {
            get { return this.m_DepartmentCode; }
            set { this.m_DepartmentCode = value; }
        }
        /// <summary>
        /// 作業者コード
        /// </summary>
        public int PersonCode
        {
            // Used by every builder that filters by person, compared as a number against the
            // salesperson and construction-person columns.
            get { return this.m_PersonCode; }
            set { this.m_PersonCode = value; }
        }
        /// <summary>
        /// 工事案件コード
        /// </summary>
        public int ConstructionCode
        {
            // Output, filled from the hidden numeric code column of the chosen row rather than
            // from the formatted display code. It keeps its earlier value if nothing is selected
            // or if copying fails.
            get { return this.m_ConstructionCode; }
            set { this.m_ConstructionCode = value; }
        }
        /// <summary>
        /// 工事案件名称
        /// </summary>
        public string ConstructionName
        {
            // Output alongside ConstructionCode, taken from the name column, which holds
            // DETAILSTRING of detail number 2.
            get { return this.m_ConstructionName; }
            set { this.m_ConstructionName = value; }
        }
        /// <summary>
        /// 能力区分：営業 or 施工 or どちらか
        /// </summary>
        public int PersonCharge
        {
            // Compared with PersonChargePoint as integers: 0 Sales, 1 Construction, 2 Both, so the
            // default 0 filters by salesperson. Both adds a combined condition only in the
            // OwnOnGoing query; the other builders add no person condition for it.
            get { return this.m_PersonCharge; }
            set { this.m_PersonCharge = value; }
        }
        /// <summary>
        /// 終了コード
        /// </summary>
        public DialogResult EndButton
        {
            // Read-only result. It is None until a button or double-click sets it, so closing
            // through the title bar leaves None. End gives Cancel, a selection gives OK and the
            // Unknown button gives Yes. The form's own DialogResult is not set by this code.
            get { return this.m_EndButton;  }
        }
        /// <summary>
        /// 工程番号
        /// </summary>
        public int ProcessNo
        {
            // Only the value 20 is tested: it makes the list and the selection carry the orderer
            // division and orderer code.
            get { return this.m_ProcessNo; }
            set { this.m_ProcessNo = value; }
        }
        /// <summary>
        /// 発注者　部門コード
        /// </summary>
        public int OrderCotegory
        {
            // Output written only when ProcessNo is 20; otherwise it keeps the value the caller
            // gave it.
            get { return this.m_OrderCotegory; }
            set { this.m_OrderCotegory = value; }
        }
        /// <summary>
        /// 発注者　取引先コードコード
        /// </summary>
        public int OrdererCode
        {
            get { return this.m_OrdererCode; }
            set { this.m_OrdererCode = value; }
        }
        /// <summary>
        /// 工事案件：選択区分番号
        /// </summary>
        public int SelectType
        {
            // Compared with SelectConstructionType as integers, 0 All through 4 RengeOnGoing. Any
            // other value runs no builder, so an empty query string is passed to the reader.
            get { return this.m_SelectType; }
            set { this.m_SelectType = value; }
        }
        /// <summary>
        /// 複数選択：true
        /// </summary>
        public bool SetGridMultiSelect
        {
            // The selection output still comes from CurrentRow alone. With this on, several rows
            // can be highlighted, but only the current one is returned.
            get { return this.dgvMaster.MultiSelect; }
            set { this.dgvMaster.MultiSelect = value; }
        }
        /// <summary>
        /// 不明なボタン表示
        /// </summary>
        public bool DispAddUnknown
        {
            // Hidden by default in the designer. When shown, its click closes the form with
            // EndButton set to Yes and copies nothing out of the grid.
            get { return this.btnAddUnknown.Visible; }
            set { this.btnAddUnknown.Visible = value; }
        }
        #endregion
        #region コンストラクタ処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConstructionDiag()
        {
            InitializeComponent();
        }
        #endregion
        #region イベント
        /// <summary>
        /// 画面を表示時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FrmCostStructureDiag_Load(object sender, EventArgs e)
        {
            //画面のサイズ変更無効化
            MaximizedBounds = new System.Drawing.Rectangle(this.Left, this.Top, this.Width, this.Height);
            // The grid is filled here and not in the constructor, so properties the caller assigns
            // between construction and showing are already in place.
            this.ConstructionListDisplay();
        }
        /// <summary>
        /// 終了時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Cancel is recorded without touching the output properties, which keep whatever
            // values they already had.
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// 選択ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewRow row = this.dgvMaster.CurrentRow;
            
            // Copies values from the current row; the blank-row check used on the double-click
            // path is not applied here.
            DataSelectProc();
            // Set again after DataSelectProc, so EndButton is OK on this path even when copying
            // the values failed and was only logged.
            m_EndButton = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 未登録選択ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnAddUnknown_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.Yes;
            Close();
        }
        /// <summary>
        /// グリッド行ダブルクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = this.dgvMaster.CurrentRow;
            // Padding rows added after the data fail this check, so double-clicking them does
            // nothing. The check reads CurrentRow, not e.RowIndex.
            if (!BlanckRowCheck(row)) 
                return;
            // A negative index means the column header was double-clicked.
            if (e.RowIndex < 0) 
                return;

            // DataSelectProc sets EndButton to OK when it succeeds. If it fails internally,
            // EndButton keeps its previous value before the form closes.
            DataSelectProc();
            Close();
        }
        #endregion
        #region privateメソッド
        /// <summary>
        /// 行チェック
        /// </summary>
        /// <param name="row">対象行</param>
        /// <returns>true:OK/false:NG</returns>
        private bool BlanckRowCheck(DataGridViewRow row)
        {
            // Any exception, including a null row when the grid has no current row, is logged and
            // counted as a failed check.
            try
            {
                // Padding rows have no value in the hidden code column, so they are rejected here.
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispGridColumn.ConstructionCode].Value))
                    return false;
                // A row with a code but an empty name is rejected as well.
                if (CommonMotions.cnvString(row.Cells[(int)DispGridColumn.ConstructionName].Value).Length == 0)
                    return false;

                return true;
            }
            #region エラートラップ
            catch (Exception ex)
            {
                // The log entry carries the caller's method name and the message; the caller only
                // sees false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }
        /// <summary>
        /// 選択行取得し終了時data設定
        /// </summary>
        private void DataSelectProc()
        {
            // CurrentRow is read outside the try. If it is null, the first dereference below
            // throws inside the try and is logged, and the output properties stay unchanged.
            DataGridViewRow row = this.dgvMaster.CurrentRow;
            try
            {
                // Reads the hidden numeric code column (grid index 4), not the formatted display
                // code at index 1.
                this.m_ConstructionCode = CommonMotions.cnvInt(row.Cells[(int)DispGridColumn.ConstructionCode].Value);
                this.m_ConstructionName = CommonMotions.cnvString(row.Cells[(int)DispGridColumn.ConstructionName].Value);

                // ConstructionListDisplay fills the orderer cells from the query only when
                // ProcessNo is 20 and writes 0 otherwise, so the same condition guards this read.
                // Only the All query selects real orderer columns; the others return empty-string
                // literals in those positions.
                if (this.m_ProcessNo == 20)
                {
                    this.m_OrderCotegory = CommonMotions.cnvInt(row.Cells[(int)DispGridColumn.OrderersDivision].Value);
                    this.m_OrdererCode = CommonMotions.cnvInt(row.Cells[(int)DispGridColumn.OrderersCode].Value);
                }
                // Reached only when every conversion above succeeded.
                m_EndButton = DialogResult.OK;
            }
            #region エラートラップ
            catch (Exception ex)
            {
                // Failures are only logged, so EndButton and the outputs keep their earlier
                // values.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// 工事案件リスト画面明細表示処理
        /// </summary>
        private void ConstructionListDisplay()
        {
            // Used for one query. The finally block closes it whether the query succeeds, returns
            // early or throws.
            IOConstructionBaseInfo IOConstruction = new IOConstructionBaseInfo();

            try
            {
                // Clearing first keeps rows from an earlier load out of the new list.
                dgvMaster.Rows.Clear();
                #region 一覧表示
                StringBuilder SeachString = new StringBuilder();
                // Each case appends a complete SELECT. Every builder yields code, name, orderer
                // division, orderer code and person name in that order, and the loop below reads
                // them by position.
                switch (this.m_SelectType)
                {
                    case (int)SelectConstructionType.OwnOnGoing:
                        SetSelectTypeOngoing(ref SeachString);
                        break;
                    case (int)SelectConstructionType.CombinedOrder:
                        SetSelectTypeCombinedOrder(ref SeachString);
                        break;
                    case (int)SelectConstructionType.SeparateBilling:
                        SetSelectTypeSeparateBilling(ref SeachString);
                        break;
                    case (int)SelectConstructionType.All:
                        SetSelectTypeAll(ref SeachString);
                        break;
                    case (int)SelectConstructionType.RengeOnGoing:
                        SetSelectTypeRengeOngoing(ref SeachString);
                        break;
                    default:
                        break;
                }
                ArrayList StringList = new ArrayList();
                // If the read fails or returns no rows, the method returns early. The finally
                // block still pads the grid with blank rows.
                if (!IOConstruction.ExecuteReader(SeachString.ToString(), ref StringList, true))
                    return;

                if (StringList.Count == 0)
                    return;

                // Count serves two purposes: it is the zero-based row index used for the tooltip,
                // and Count plus one is the number shown in the first column.
                int Count = 0;
                int[] Orderers = new int[2];
                string ConstructionCode = string.Empty;
                object[] StringArry;

                foreach (var item in StringList)
                {
                    StringArry = (object[])item;

                    //発注者情報
                    Array.Clear(Orderers, 0, Orderers.Length);
                    // Orderers is cleared for every row, so unless ProcessNo is 20 both orderer
                    // cells are 0 and never hold values left from an earlier row.
                    if (this.m_ProcessNo == 20)
                    {
                        Orderers[0] = CommonMotions.cnvInt(StringArry[2]);
                        Orderers[1] = CommonMotions.cnvInt(StringArry[3]);
                    }

                    // The numeric code goes into the hidden column unchanged. It is also formatted
                    // for display by cnvStringCodeFromInt with a "-" separator and a width of 8.
                    int TempNNCount = CommonMotions.cnvInt(StringArry[0]);

                    ConstructionCode = CommonMotions.cnvStringCodeFromInt(TempNNCount, "-", 8);

                    // The array order must match the grid's column order, which is also the
                    // DispGridColumn order: number, display code, name, person, numeric code,
                    // orderer division, orderer code. The tooltip line after it uses Count and
                    // then increments it, so the first result row shows number 1 at index 0 with
                    // its full name as tooltip, the second shows 2 at index 1.
                    this.dgvMaster.Rows.Add(new object[] { Count + 1, ConstructionCode,
                                CommonMotions.cnvString(StringArry[1]), CommonMotions.cnvString(StringArry[4]), TempNNCount,
                                Orderers[0], Orderers[1]});

                    //ツールチップ
                    this.dgvMaster.Rows[Count++].Cells[(int)DispGridColumn.ConstructionName].ToolTipText = CommonMotions.cnvString(StringArry[1]);
                }
                #endregion
            }
            #region エラートラップ
            catch (Exception ex)
            {
                // Errors are logged, and rows already added stay in the grid.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            #endregion
            finally
            {
                // Runs on every exit path, including the early returns above.
                IOConstruction.close();
                IOConstruction = null;

                #region 表示行数調整
                // Example: with s_MaxInitLineCount 20 and 5 result rows, RowCount grows by 15 to
                // 20; with 25 rows nothing is added. The added rows have empty cells, which
                // BlanckRowCheck rejects.
                if (CommonDefine.s_MaxInitLineCount > dgvMaster.Rows.Count)
                    dgvMaster.RowCount += (CommonDefine.s_MaxInitLineCount - dgvMaster.Rows.Count);
                #endregion
            }
        }
        /// <summary>
        /// sql作成工事案件別案件進行中
        /// </summary>
        /// <param name="strSQL"></param>
        private void SetSelectShareGoing(ref StringBuilder strSQL)
        {
            // Builds the base query shared by OwnOnGoing and RengeOnGoing. It lists cases named by
            // detail number 2, with a construction person present in PERSONINCHARGEMASTER and an
            // incomplete ledger row (COMPLATEFLG 0). It stops inside the WHERE clause so callers
            // can append AND conditions and an ORDER BY. The status key is looked up by its label
            // first; if ProjectsStatus has no such entry, First throws before anything is appended
            // and the exception is only logged.
            try
            {
                //工事案件ステータス(非　受　注)
                int StatusAbandonedFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                strSQL.Append("SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE");
                strSQL.Append(", B.DETAILSTRING");
                // Two empty literals hold the orderer positions, so the result has the same five
                // positions as the All query.
                strSQL.Append(", ''");
                strSQL.Append(", ''");
                strSQL.Append(", D.PERSONNAME");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO A");
                strSQL.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL B");
                strSQL.Append("       ON (A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND B.DETAILNO = {0})", 2);
                // Because this is an inner join, cases whose construction person code has no
                // master row are left out.
                strSQL.Append(" INNER JOIN PERSONINCHARGEMASTER D");
                strSQL.Append("       ON D.PERSONCODE = A.ConstructionPersonCode");  //<- 工事担当者
                strSQL.Append(" INNER JOIN CONSTRUCTIONLEDGER C");
                strSQL.Append("       ON A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND C.COMPLATEFLG = {0}", 0);
                strSQL.Append(" WHERE");
                strSQL.AppendFormat(" A.ConstructionStatusFlg != {0}", StatusAbandonedFlg);  //<- 除外：非　受　注（施工不要）
                strSQL.AppendFormat(" And A.TyingFlg != {0}", 2); //<- 除外：案件未
            }
            #region エラートラップ
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// (4)sql作成工事案件別案件進行中（セキュリティ範囲）
        /// </summary>
        /// <param name="strSQL"></param>
        private void SetSelectTypeRengeOngoing(ref StringBuilder strSQL)
        {
            // The order matters: the base query ends inside its WHERE clause, the security filter
            // appends its conditions to it, and ORDER BY must come last.
            try
            {
                //工事案件別案件進行中
                SetSelectShareGoing(ref strSQL);
                //セキュリティsql作成
                CreateSecuritySQL(ref strSQL);

                // Sorted by name ascending, then by the latest period start first.
                strSQL.Append(" ORDER BY B.DetailString ASC, A.ConstructionPeriodStart DESC");
            }
        #region エラートラップ
        catch (Exception ex)
        {
            // Errors are logged, and whatever SQL was appended before the failure stays in the
            // builder.
            logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
        }
        #endregion
    }
        /// <summary>
        /// (1)sql作成工事案件別案件進行中
        /// </summary>
        /// <param name="strSQL"></param>
        private void SetSelectTypeOngoing(ref StringBuilder strSQL)
        {
            // Uses the same base query as the RengeOnGoing list but restricts it by PersonCode in
            // the person columns chosen by PersonCharge, instead of by the login security range.
            try
            {
                //工事案件別案件進行中
                SetSelectShareGoing(ref strSQL);
                //工事案件による抽出分
                switch (this.m_PersonCharge)
                {
                    case (int)PersonChargePoint.Sales:
                        // Sales matches either the main or the sub salesperson.
                        strSQL.AppendFormat(" AND (A.SalesPersonCode = {0} OR A.SalesSubPersonCode = {0})", this.m_PersonCode);
                        break;
                    case (int)PersonChargePoint.Construction:
                        // Construction matches the construction person, the sub person or the
                        // instructor.
                        strSQL.AppendFormat(" AND (A.ConstructionPersonCode = {0} OR A.ConstrSubPersonCode = {0} OR A.ConstructionInstructor = {0})", this.m_PersonCode);
                        break;
                    case (int)PersonChargePoint.Both:
                        // Both opens a parenthesis here and closes it on the next line, so all
                        // five person columns are ORed into a single AND condition. Any other
                        // PersonCharge value adds no person condition.
                        strSQL.AppendFormat(" AND (A.SalesPersonCode = {0} OR A.SalesSubPersonCode = {0}", this.m_PersonCode);
                        strSQL.AppendFormat(" OR A.ConstructionPersonCode = {0} OR A.ConstrSubPersonCode = {0} OR A.ConstructionInstructor = {0})", this.m_PersonCode);
                        break;
                    default:
                        break;
                }
                strSQL.Append(" ORDER BY B.DetailString ASC, A.ConstructionPeriodStart DESC");
            }
            #region エラートラップ
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// (2)sql作成合算請求案件
        /// </summary>
        /// <param name="strSQL"></param>
        private void SetSelectTypeCombinedOrder(ref StringBuilder strSQL)
        {
            // Lists combined-billing cases (BILLINGSPLITFLG 0) as the union of two branches. The
            // first takes cases with JOINFLG other than 2, checked against their own ledger row.
            // The second takes cases with JOINFLG 2 that appear as FLUCTUATIONCODE in a type 1
            // CONSTRUCTIONLINK, checked against the ledger row of the linked CONSTRUCTIONCODE.
            // UNION ALL requires both branches to expose the same four aliased columns.
            try
            {
                strSQL.Append("SELECT");
                //ユニオン
                strSQL.Append(" UNI.CONSTRUCTIONCODE");
                strSQL.Append(", UNI.DETAILSTRING");
                // The outer select fills the orderer positions with empty literals. The period
                // start column passes through the derived table only for the ORDER BY.
                strSQL.Append(", '', '', UNI.PERSONNAME");
                strSQL.Append(" FROM (");
                //    【通常案件】
                strSQL.Append(" SELECT");
                strSQL.Append(" A1.CONSTRUCTIONCODE AS CONSTRUCTIONCODE");
                strSQL.Append(", B1.DETAILSTRING AS DETAILSTRING");
                strSQL.Append(", A1.CONSTRUCTIONPERIODSTART AS CONSTRUCTIONPERIODSTART");
                strSQL.Append(", P1.PERSONNAME AS PERSONNAME");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO A1");
                strSQL.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL B1 ON ");
                strSQL.Append(" A1.CONSTRUCTIONCODE = B1.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND B1.DETAILNO = {0}", 2);
                strSQL.Append(" INNER JOIN CONSTRUCTIONLEDGER C1 ON ");
                strSQL.Append(" A1.CONSTRUCTIONCODE = C1.CONSTRUCTIONCODE");
                strSQL.Append(" AND C1.COMPLATEFLG = 0 ");  //<- 完了判定

                // A left join keeps cases with no matching person, which then show a null person
                // name; the shared base query uses an inner join instead.
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER P1 ON P1.PERSONCODE = A1.CONSTRUCTIONPERSONCODE");    //<- 工事担当者
                strSQL.Append(" WHERE ");
                strSQL.AppendFormat(" A1.BILLINGSPLITFLG = {0}", 0);  //<- 合算判定：合算
                strSQL.AppendFormat(" AND A1.JOINFLG <> {0}", 2);  //<- 親案件ではない

                // Unlike OwnOnGoing, Sales checks only the main salesperson here, and Both falls
                // to default and adds no person condition.
                switch (this.m_PersonCharge)
                {
                    case (int)PersonChargePoint.Sales:
                        strSQL.AppendFormat(" AND A1.SALESPERSONCODE = {0}", this.m_PersonCode);
                        break;
                    case (int)PersonChargePoint.Construction:
                        strSQL.AppendFormat(" AND (A1.CONSTRUCTIONPERSONCODE = {0} OR A1.CONSTRSUBPERSONCODE = {0} OR A1.CONSTRUCTIONINSTRUCTOR = {0})", this.m_PersonCode);
                        break;
                    default:
                        break;
                }

                // UNION ALL removes no duplicates. The JOINFLG conditions keep the branches apart,
                // but several type 1 links for one fluctuation code would repeat that case in the
                // second branch.
                strSQL.Append(" UNION ALL");

                //    【変動案件】
                strSQL.Append(" SELECT");
                strSQL.Append(" A2.CONSTRUCTIONCODE AS CONSTRUCTIONCODE");
                strSQL.Append(", B2.DETAILSTRING AS DETAILSTRING");
                strSQL.Append(", A2.CONSTRUCTIONPERIODSTART AS CONSTRUCTIONPERIODSTART");
                strSQL.Append(", P2.PERSONNAME AS PERSONNAME");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO A2");
                strSQL.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL B2 ON ");
                strSQL.Append(" A2.CONSTRUCTIONCODE = B2.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND B2.DETAILNO = {0}", 2);
                strSQL.Append(" INNER JOIN CONSTRUCTIONLINK D2 ON ");
                strSQL.Append(" A2.CONSTRUCTIONCODE = D2.FLUCTUATIONCODE");
                strSQL.AppendFormat(" AND D2.LINKTYPE = {0}", 1);

                strSQL.Append(" INNER JOIN CONSTRUCTIONLEDGER C2 ON ");
                // The completion check here uses the linked case's ledger, so a JOINFLG 2 case
                // stays listed while the case it links to is incomplete.
                strSQL.Append(" D2.CONSTRUCTIONCODE = C2.CONSTRUCTIONCODE");
                strSQL.Append(" AND C2.COMPLATEFLG = 0 ");  //<- 完了判定
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER P2 ON P2.PERSONCODE = A2.CONSTRUCTIONPERSONCODE");    //<- 工事担当者
                strSQL.Append(" WHERE ");
                strSQL.AppendFormat(" A2.BILLINGSPLITFLG = {0}", 0);  //<- 合算判定：合算
                strSQL.AppendFormat(" AND A2.JOINFLG = {0}", 2);  //<- 親案件
                switch (this.m_PersonCharge)
                {
                    case (int)PersonChargePoint.Sales:
                        strSQL.AppendFormat(" AND A2.SALESPERSONCODE = {0}", this.m_PersonCode);
                        break;
                    case (int)PersonChargePoint.Construction:
                        strSQL.AppendFormat(" AND (A2.CONSTRUCTIONPERSONCODE = {0} OR A2.CONSTRSUBPERSONCODE = {0} OR A2.CONSTRUCTIONINSTRUCTOR = {0})", this.m_PersonCode);
                        break;
                    default:
                        break;
                }

                // Closes the derived table aliased UNI and sorts by name ascending, then by the
                // latest period start.
                strSQL.Append(" ) UNI ORDER BY DetailString ASC, UNI.CONSTRUCTIONPERIODSTART DESC");
            }
            #region エラートラップ
            catch (Exception ex)
            {
                // Errors are logged, and the partly built SQL is left as it is.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// (3)sql作成分離請求案件
        /// </summary>
        /// <param name="strSQL"></param>
        private void SetSelectTypeSeparateBilling(ref StringBuilder strSQL)
        {
            // Has the same two-branch structure as SetSelectTypeCombinedOrder but selects
            // separate-billing cases with BILLINGSPLITFLG 1. Apart from that flag value, the only
            // difference is the direction of the name sort.
            try
            {
                strSQL.Append("SELECT");
                //ユニオン
                strSQL.Append(" UNI.CONSTRUCTIONCODE");
                strSQL.Append(", UNI.DETAILSTRING");
                strSQL.Append(", '', '', UNI.PERSONNAME");
                strSQL.Append(" FROM (");
                //    【通常案件】
                strSQL.Append(" SELECT");
                strSQL.Append(" A1.CONSTRUCTIONCODE AS CONSTRUCTIONCODE");
                strSQL.Append(", B1.DETAILSTRING AS DETAILSTRING");
                strSQL.Append(", A1.CONSTRUCTIONPERIODSTART AS CONSTRUCTIONPERIODSTART");
                strSQL.Append(", P1.PersonName AS PERSONNAME");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO A1");
                strSQL.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL B1 ON ");
                strSQL.Append(" A1.CONSTRUCTIONCODE = B1.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND B1.DETAILNO = {0}", 2);

                strSQL.Append(" INNER JOIN CONSTRUCTIONLEDGER C1 ON ");
                strSQL.Append(" A1.CONSTRUCTIONCODE = C1.CONSTRUCTIONCODE");
                strSQL.Append(" AND C1.COMPLATEFLG = 0 ");  //<- 完了判定
                //工事案件
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER P1 ON P1.PERSONCODE = A1.CONSTRUCTIONPERSONCODE");    //<- 工事担当者
                strSQL.Append(" WHERE ");
                strSQL.AppendFormat(" A1.BILLINGSPLITFLG = {0}", 1);  //<- 合算判定：分離
                strSQL.AppendFormat(" AND A1.JOINFLG <> {0}", 2);  //<- 親案件ではない

                switch (this.m_PersonCharge)
                {
                    case (int)PersonChargePoint.Sales:
                        strSQL.AppendFormat(" AND A1.SALESPERSONCODE = {0}", this.m_PersonCode);
                        break;
                    case (int)PersonChargePoint.Construction:
                        strSQL.AppendFormat(" AND (A1.CONSTRUCTIONPERSONCODE = {0} OR A1.CONSTRSUBPERSONCODE = {0} OR A1.CONSTRUCTIONINSTRUCTOR = {0})", this.m_PersonCode);
                        break;
                    default:
                        break;
                }

                strSQL.Append(" UNION ALL");

                //    【変動案件】
                strSQL.Append(" SELECT");
                strSQL.Append(" A2.CONSTRUCTIONCODE AS CONSTRUCTIONCODE");
                strSQL.Append(", B2.DETAILSTRING AS DETAILSTRING");
                strSQL.Append(", A2.CONSTRUCTIONPERIODSTART AS CONSTRUCTIONPERIODSTART");
                strSQL.Append(", P2.PERSONNAME AS PERSONNAME");
                strSQL.Append(" FROM");
                strSQL.Append(" CONSTRUCTIONBASEINFO A2");
                strSQL.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL B2 ON ");
                strSQL.Append(" A2.CONSTRUCTIONCODE = B2.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" AND B2.DETAILNO = {0}", 2);
                strSQL.Append(" INNER JOIN CONSTRUCTIONLINK D2 ON ");
                strSQL.Append(" A2.CONSTRUCTIONCODE = D2.FLUCTUATIONCODE");
                strSQL.AppendFormat(" AND D2.LINKTYPE = {0}", 1);
                strSQL.Append(" INNER JOIN CONSTRUCTIONLEDGER C2 ON ");
                strSQL.Append(" D2.CONSTRUCTIONCODE = C2.CONSTRUCTIONCODE");
                strSQL.Append(" AND C2.COMPLATEFLG = 0 ");  //<- 完了判定
                //工事案件
                strSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER P2 ON P2.PERSONCODE = A2.CONSTRUCTIONPERSONCODE");    //<- 工事担当者
                strSQL.Append(" WHERE ");
                strSQL.AppendFormat(" A2.BILLINGSPLITFLG = {0}", 1);  //<- 合算判定：分離
                strSQL.AppendFormat(" AND A2.JOINFLG = {0}", 2);  //<- 親案件
                switch (this.m_PersonCharge)
                {
                    case (int)PersonChargePoint.Sales:
                        strSQL.AppendFormat(" AND A2.SALESPERSONCODE = {0}", this.m_PersonCode);
                        break;
                    case (int)PersonChargePoint.Construction:
                        strSQL.AppendFormat(" AND (A2.CONSTRUCTIONPERSONCODE = {0} OR A2.CONSTRSUBPERSONCODE = {0} OR A2.CONSTRUCTIONINSTRUCTOR = {0})", this.m_PersonCode);
                        break;
                    default:
                        break;
                }

                // Unlike the other lists, names sort descending here.
                strSQL.Append(" ) UNI ORDER BY DETAILSTRING DESC, UNI.CONSTRUCTIONPERIODSTART DESC");
            }
            #region エラートラップ
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// (0)全件
        /// </summary>
        /// <param name="strSQL"></param>
        private void SetSelectTypeAll(ref StringBuilder strSQL)
        {
            // Lists cases with JOINFLG 1 regardless of ledger completion or status. It is the only
            // builder that returns the stored orderer division and code.
            try
            {
                strSQL.Append("SELECT DISTINCT A.CONSTRUCTIONCODE, B.DETAILSTRING, A.OrderersDivision, A.OrderersCode, C.PERSONNAME");
                // The tables are comma-joined, so the WHERE conditions below act as the join
                // conditions.
                strSQL.Append(" FROM CONSTRUCTIONBASEINFO A, CONSTRUCTIONBASEINFODETAIL B, PERSONINCHARGEMASTER C");
                strSQL.AppendFormat(" WHERE (A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE AND B.DETAILNO = {0})", 2);
                // 一括受注計上を除外
                strSQL.AppendFormat(" AND A.JOINFLG = {0} ", 1);
                //工事案件
                switch (this.m_PersonCharge)
                {
                    // Sales checks the main salesperson only. Both falls to default and adds no
                    // condition.
                    case (int)PersonChargePoint.Sales:
                        strSQL.AppendFormat(" AND A.SalesPersonCode = {0}", this.m_PersonCode);
                        break;
                    case (int)PersonChargePoint.Construction:
                        strSQL.AppendFormat(" AND (A.ConstructionPersonCode = {0} OR A.ConstrSubPersonCode = {0} OR A.ConstructionInstructor = {0})", this.m_PersonCode);
                        break;
                    default:
                        break;
                }

                // A case matches one person row for each of its four person columns that points to
                // an existing master row, so one case can produce several rows. The GROUP BY below
                // collapses them to one per case code, and the database decides which matching
                // person name remains.
                strSQL.Append(" AND (C.PERSONCODE = A.SALESPERSONCODE" +
                                  " Or C.PERSONCODE = A.CONSTRUCTIONPERSONCODE" +
                                  " Or C.PERSONCODE = A.CONSTRSUBPERSONCODE" +
                                  " Or C.PERSONCODE = A.CONSTRUCTIONINSTRUCTOR)");

                strSQL.Append(" Group By A.CONSTRUCTIONCODE");

                // Sorted by name, then by the highest case code first.
                strSQL.Append(" ORDER BY B.DETAILSTRING ASC, A.CONSTRUCTIONCODE DESC");
            }
            #region エラートラップ
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// セキュリティSQL作成
        /// </summary>
        /// <param name="strSQL"></param>
        public void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            // Appends access conditions for the logged-in user to a query already inside its WHERE
            // clause on table alias A. Administrators, and users whose range is entry 0 of
            // SecurityRangeList, get no condition. Entries 1 and 2 get the department rule, entry
            // 3 gets the own-cases rule, and any other range value adds nothing.
            try
            {
                //通常
                int NOL = 0;
                //部門
                int DNL = 1;
                //チーム
                int TNL = 2;
                //自部署のみ
                int BNL = 3;

                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[NOL].Key)
                    {
                        if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[DNL].Key ||
                            CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[TNL].Key)
                        {
                            //工事案件:対象となる工事案件の下限状態：見積提出[ページが切り替わる前の状態]
                            int StatusEstimateSubmit = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                            //工事案件:対象となる工事案件の下限状態：部署引継
                            int StatusDepartmentHandOver = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key;
                            //期間取得
                            int iYear = CommonMotions.GetPeriodYear();
                            // Start and end dates of the period for the year from GetPeriodYear,
                            // formatted as short date strings for the SQL DATE() calls.
                            string _start = CommonMotions.GetOpeningEndDate(iYear, true).ToShortDateString();
                            string _end = CommonMotions.GetOpeningEndDate(iYear, false).ToShortDateString();

                            StringBuilder db = new StringBuilder();
                            // db is a derived table of chgchargedep rows whose
                            // StartDate-to-CompDate span overlaps the period, meaning it starts on
                            // or before the period end and ends on or after the period start. A
                            // row that starts before the period and ends inside it passes; a row
                            // that ended before the period start does not.
                            db.Append(" (Select * From chgchargedep As H");
                            db.AppendFormat(" Where (DATE(H.StartDate) <= DATE('{0}')", _end);
                            db.AppendFormat(" And DATE('{0}') <= DATE(H.CompDate)))", _start);

                            // A case is visible when its salesperson appears in the period table
                            // under any department that the login user belongs to in
                            // PERSONDEPARTMENTMASTER.
                            strSQL.AppendFormat(" And (A.SalesPersonCode IN (Select A1.PersonCode From {0} As A1", db.ToString());
                            strSQL.Append("                                  Where A1.DepartmentCode IN (SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                            strSQL.AppendFormat("                                                        WHERE A2.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            // From estimate submission onward (>=), the same department test is
                            // also applied to the construction person, sub person and instructor.
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0}", StatusEstimateSubmit);
                            strSQL.AppendFormat(" And (A.ConstructionPersonCode IN (Select A3.PersonCode From {0} As A3", db.ToString());
                            strSQL.Append("                                         Where A3.DepartmentCode IN (SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                            strSQL.AppendFormat("                                                               WHERE A4.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.CONSTRSUBPERSONCODE IN (Select A5.PersonCode From {0} As A5", db.ToString());
                            strSQL.Append("                                    Where A5.DepartmentCode IN (SELECT A6.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A6");
                            strSQL.AppendFormat("                                                          WHERE A6.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.ConstructionInstructor IN (Select A7.PersonCode From {0} As A7", db.ToString());
                            strSQL.Append("                                       Where A7.DepartmentCode IN (SELECT A8.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A8");
                            strSQL.AppendFormat("                                                             WHERE A8.PERSONCODE = {0}))))", CommonMotions.LoginUserData.PersonCode);
                            // Cases at or past estimate submission with no construction person
                            // (code 0) are visible to every user in these two ranges.
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0} And A.ConstructionPersonCode = 0)", StatusEstimateSubmit);
                            // Cases in the department-handover status are visible when
                            // TransferConstruction equals the login user's department. The final
                            // double parenthesis closes the whole OR group opened with the
                            // salesperson test.
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg = {0}", StatusDepartmentHandOver);
                            strSQL.AppendFormat(" And A.TransferConstruction = {0}))", CommonMotions.LoginUserData.DepartmentCode);

                        }
                        //自部署のみ：工事案件担当者のみ
                        else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[BNL].Key)
                        {
                            //工事案件:対象となる工事案件の下限状態：見積提出
                            int StatusEstimateSubmit = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

                            // Own-cases range: a case is visible if the login user is its
                            // salesperson, or, once the status is strictly above estimate
                            // submission, its construction person, sub person or instructor. This
                            // uses > where the department rule uses >=.
                            strSQL.AppendFormat(" And (A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg > {0}", StatusEstimateSubmit);
                            strSQL.AppendFormat(" And (A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.ConstructionInstructor = {0})))", CommonMotions.LoginUserData.PersonCode);
                        }
                    }
                }
            }
            #region エラートラップ
            catch (Exception ex)
            {
                // Unlike the other handlers, this log entry carries the SQL built so far instead
                // of the method name.
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
            #endregion
        }
        #endregion
    }
}
