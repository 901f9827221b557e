/*
 * Lists construction cases for the user to pick one and returns the chosen case code to the
 * caller. Before showing the form the caller sets ConstructionCode, ParentAdd and
 * OperationProcess. On load the title is adjusted and DisplayConstruction builds a SQL query from
 * a target code list plus a filter that depends on the process number, then fills the grid. If no
 * row matches, the form closes with EndButton = No; if exactly one matches, it closes at once with
 * that code and OK; otherwise the user picks a row with the select button or a double-click.
 * Afterwards the caller reads EndButton and ConstructionCode, so ConstructionCode is both a query
 * input and the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 工事情報選択画面
    /// </summary>
    public partial class FrmTyingConstrDiag : Form
    {
        #region 定義定数
        /// <summary>
        /// ログ出力
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// グリッドビュー列挙
        /// </summary>
        private enum GridColumn
        {
            /// <summary>
            /// These values are cell indexes into dgvMaster and match the designer's column order:
            /// Column1 holds the row number, the hidden Column5 holds the code and Column3 holds
            /// the name.
            /// </summary>
            DisplayOrder= 0,
            ConstructionCode,
            ConstructionName
        }

        #region パブリック定数

        /// <summary>
        /// 担当者を取得する期間の設定
        /// </summary>
        public enum PersonChargePoint
        {
            /// <summary>営業</summary>
            Sales = 0,

            /// <summary>工事</summary>
            Construction = 1,
        }

        #endregion


        #endregion

        #region プロパティ

        /// <summary> プロバティ：工事番号             </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>
        /// Set by the caller before the form is shown, because the query also admits this code when
        /// its status is the "非 受 注" one. Overwritten with the picked code when the form closes
        /// with OK.
        /// </summary>
        private int m_ConstructionCode = 0; 

        /// <summary> 終了ボタン区分取得プロパティ               </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }
        /// <summary>
        /// Never assigned when the user closes the form with the window's close box, so it then
        /// keeps the enum's default value, DialogResult.None.
        /// </summary>
        private DialogResult m_EndButton;

        /// <summary> 親案件を名称を追加するフラグ               </summary>
        public bool ParentAdd
        {
            get { return m_ParentAdd; }
            set { m_ParentAdd = value; }
        }
        /// <summary>
        /// Passed through to ClsProcessExist.GetTargetList, which builds the list of candidate
        /// codes.
        /// </summary>
        private bool m_ParentAdd;

        /// <summary>
        /// 処理番号プロパティ
        /// </summary>
        public int OperationProcess
        {
            get { return m_OperationProcess; }
            set { m_OperationProcess = value; }
        }
        /// <summary>
        /// Zero keeps the designer's title and applies no extra filter. The values 3, 4, 5, 6, 9
        /// and 10 each add their own query condition in DisplayConstruction.
        /// </summary>
        private int m_OperationProcess = 0;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmTyingConstrDiag()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCostStructureDiag_Load(object sender, EventArgs e)
        {
            // Pins the maximized bounds to the form's current position and size.
            MaximizedBounds = new System.Drawing.Rectangle(this.Left, this.Top, this.Width, this.Height);

            // The process number is also used as an index into ClsExcute.ProcessExecuteName, and
            // any "－" is removed from that name before it goes into the title.
            if (m_OperationProcess != 0)
            {
                this.Text = string.Format(@"【{0}】　工事案件選択",
                    ClsExcute.ProcessExecuteName[m_OperationProcess].Replace("－", ""));
            }

            InitDataLoad();
        }

        /// <summary>
        /// 終了ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Lets the caller tell a cancel apart from a selection, since ConstructionCode may
            // still hold the value it passed in.
            m_EndButton = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// 選択ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            DataGridViewRow cells = dgvMaster.CurrentRow;
            // Padding and blank rows have no code, so they are rejected here. If CurrentRow is
            // null, the cell access inside the check throws; the exception is caught and the check
            // returns false.
            if (!BlanckRowCheck(cells))
            {
                return;
            }
            // The code is read from the hidden code column, not from the displayed row number.
            m_ConstructionCode = CommonMotions.cnvInt(cells.Cells[(int)GridColumn.ConstructionCode].Value); 

            m_EndButton = DialogResult.OK;

            this.Close();

        }

        /// <summary>
        /// 工事一覧ダブルクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The check uses CurrentRow, so a double-click on a header is ignored only by the
            // RowIndex test that follows.
            DataGridViewRow cells = dgvMaster.CurrentRow;
            if (!BlanckRowCheck(cells))
            {
                return;
            }
            // A RowIndex of -1 means the column header was clicked.
            if (e.RowIndex < 0)
            {
                return;
            }

            m_ConstructionCode = CommonMotions.cnvInt(cells.Cells[(int)GridColumn.ConstructionCode].Value);
            m_EndButton = DialogResult.OK;
            this.Close();
        }



        #endregion

        #region ファンクション

        /// <summary>
        /// 初期値ロード
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                // Any exception that escapes DisplayConstruction is logged here and not shown to
                // the user, so the grid may be left empty.
                dgvMaster.Rows.Clear();
                DisplayConstruction();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事情報取得
        /// </summary>
        private void DisplayConstruction()
        {
            IOConstructionBaseInfo db = new IOConstructionBaseInfo();

            try
            {
                dgvMaster.Rows.Clear();

                List<int> constrCodeList = new List<int>();
                // Fills constrCodeList with the candidate codes, which become the IN list of the
                // main query and of the process-9 subquery.
                ClsProcessExist.GetTargetList(db, ref constrCodeList, m_ParentAdd);

                // Builds a literal SQL list; for example, the codes 101 and 205 give " (101,
                // 205)".
                String strConstrCodes = " (";
                bool first = true;
                foreach (int constrCodeListNumber in constrCodeList)
                {
                    if (!first)
                    {
                        strConstrCodes += ", ";
                    }
                    strConstrCodes += String.Format("{0}", constrCodeListNumber);
                    first = false;
                }
                strConstrCodes += ")";
                ClsProcessExist.GetParentConstrCode(m_ConstructionCode);

                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT");
                sb.Append(" A.CONSTRUCTIONCODE");
                sb.Append(", B.DETAILSTRING");
                sb.Append(" FROM CONSTRUCTIONBASEINFO A");
                sb.Append(", CONSTRUCTIONBASEINFODETAIL B");
                // Status values are looked up by their display label in
                // CommonDefine.ProjectsStatus. If no label matches, First throws, the catch block
                // logs the error and the grid stays unfilled.
                int constructionStatusFLGTurndown = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;
                // A row qualifies if its code is in the target list and its status is not the "非 受
                // 注" one, or if it is the caller's ConstructionCode and has that status.
                sb.AppendFormat(" WHERE ((A.CONSTRUCTIONCODE in {0}", strConstrCodes);
                           sb.AppendFormat(" AND A.CONSTRUCTIONSTATUSFLG != {0})", constructionStatusFLGTurndown);
                           sb.AppendFormat(" OR (A.CONSTRUCTIONCODE = {0}", this.m_ConstructionCode);
                           sb.AppendFormat(" AND A.CONSTRUCTIONSTATUSFLG = {0}))", constructionStatusFLGTurndown);
                // Joins each case to its detail row numbered CommonDefine.constDetailNo2;
                // DETAILSTRING from that row is shown as the name.
                sb.Append(" AND (B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sb.AppendFormat(" AND B.DETAILNO = {0})", CommonDefine.constDetailNo2);
                switch (m_OperationProcess)
                {
                    // Processes 3 and 5 keep cases that already have estimate data or whose status
                    // is below the "見積提出" one.
                    case 3:
                    case 5:
                        int constructionStatusFLGExportOfEstimate = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                        sb.Append(" AND (EXISTS (SELECT * FROM ESTIMATEDATA EXDB WHERE EXDB.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");
                        sb.AppendFormat(" OR (A.CONSTRUCTIONSTATUSFLG < {0}))", constructionStatusFLGExportOfEstimate);

                        break;
                    // Process 4 keeps cases with a processapproval row where ApprovalCode = 1,
                    // OrderNo = 1, SeqNo = 1 and ApprovalStatus = 2.
                    case 4:
                        sb.Append(" And EXISTS(Select * From processapproval As ProcApp");
                        sb.Append(" Where ProcApp.ConstructionCode = A.ConstructionCode");
                        sb.AppendFormat(" And ProcApp.ApprovalCode = {0}", 1);
                        sb.Append(" And ProcApp.OrderNo = 1");
                        sb.Append(" And ProcApp.SeqNo = 1");
                        sb.AppendFormat(" And ProcApp.ApprovalStatus = {0})", 2);

                        break;
                    // Process 6 keeps cases that have a budget. Without a budget, a case with
                    // TYINGFLG other than 2 needs a status from "仮 受 注" up to but not including
                    // "施工開始", and a case with TYINGFLG 2 needs a status below "請求準備".
                    case 6:
                        sb.Append(" AND (EXISTS (SELECT * FROM CONSTRUCTIONBUDGET EXDB WHERE EXDB.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");
                        sb.AppendFormat(" OR ((A.TYINGFLG != {0}", 2);
                        int constructionStatusFLGFormalOrder = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("仮 受 注")).Key;
                        int constructionStatusFLGSH = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key;
                        int constructionStatusFLGOR = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key;
                        sb.AppendFormat(" AND {0} <= A.CONSTRUCTIONSTATUSFLG", constructionStatusFLGFormalOrder);
                        sb.AppendFormat(" AND A.CONSTRUCTIONSTATUSFLG < {0})", constructionStatusFLGSH);
                        sb.AppendFormat(" OR (A.TYINGFLG = {0}", 2);
                        sb.AppendFormat(" AND A.CONSTRUCTIONSTATUSFLG < {0})))", constructionStatusFLGOR);

                        break;
                    // Process 9 keeps cases that are the SOURCECODE of some ledger detail row in
                    // the target list. That row's execution amount must reach
                    // s_PrintOutPricePublic when the construction type has PublicFlg 1, and
                    // s_PrintOutPrice otherwise.
                    case 9:
                        sb.Append(" AND EXISTS (SELECT * FROM CONSTRUCTIONLEDGERDETAIL EXDB");
                        sb.Append(" Inner Join CONSTRUCTIONBASEINFO AS Base ON Base.ConstructionCode = EXDB.ConstructionCode");
                        sb.Append(" Inner Join constructiontypemaster AS ConstrType On ConstrType.TypeCode = Base.ConstructionType");
                        sb.AppendFormat(" WHERE EXDB.CONSTRUCTIONCODE in {0}", strConstrCodes);
                        sb.Append(" AND EXDB.SOURCECODE = A.CONSTRUCTIONCODE");
                        sb.AppendFormat(" AND ((ConstrType.PublicFlg != {0}", 1);
                        sb.AppendFormat(" AND EXDB.EXECUTIONAMOUNT >= {0})", CommonDefine.s_PrintOutPrice);
                        sb.AppendFormat(" Or (ConstrType.PublicFlg = {0}", 1);
                        sb.AppendFormat(" And  EXDB.EXECUTIONAMOUNT >= {0})))", CommonDefine.s_PrintOutPricePublic);

                        break;
                    case 10:
                        // Process 10 keeps only cases that have at least one purchase order.
                        sb.Append(" AND EXISTS (SELECT * FROM PURCHASEORDER EXDB WHERE EXDB.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");

                        break;
                    default:
                        break;
                }
                sb.Append(" ORDER BY A.CONSTRUCTIONCODE");
                ArrayList als = new ArrayList();
                // A failed read returns without a message, leaving the grid with only the padding
                // rows added in finally.
                if (!db.ExecuteReader(sb.ToString(), ref als, true))
                {
                    return;
                }
                // Close is called from inside the Load handler, so the form shuts before the user
                // sees a list.
                if (als.Count < 1)
                {
                    MessageBox.Show(@"対象データがありません。", @"選択データ無", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_EndButton = DialogResult.No;
                    this.Close();
                    return;
                }
                else if (als.Count == 1)
                {
                    // Column 0 of the single result row is CONSTRUCTIONCODE, which is taken as the
                    // selection without asking the user.
                    object[] list = (object[])als[0];
                    m_ConstructionCode = CommonMotions.cnvInt(list[0]);
                    m_EndButton = DialogResult.OK;
                    this.Close();
                    return;
                }

                int workRowIndex = 0;
                foreach (object[] list in als)
                {
                    string constructionBaseInfoDetailString = CommonMotions.cnvStringCodeFromInt(this.ConstructionCode, "-", 8);

                    // Each row holds a number counting from 1, the case code and the detail text;
                    // the same text becomes the name cell's tooltip so long names can be read.
                    dgvMaster.Rows.Add(new object[] { workRowIndex + 1, CommonMotions.cnvInt(list[0]), CommonMotions.cnvString(list[1]) });
                    dgvMaster.Rows[workRowIndex++].Cells[(int)GridColumn.ConstructionName].ToolTipText = CommonMotions.cnvString(list[1]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                db.close();
                db = null;

                // The grid is padded to at least five rows, even after an error or an early close;
                // for example, three data rows get two blank ones added. The blank rows have no
                // code, so BlanckRowCheck rejects them.
                if (dgvMaster.Rows.Count < 5)
                {
                    dgvMaster.Rows.Add(5 - dgvMaster.Rows.Count);
                }
            }
        }

        /// <summary>
        /// 指定した行が空欄かどうかをチェック
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>True：入力された項目あり、
        ///          False：入力された項目なし</returns>
        private bool BlanckRowCheck(DataGridViewRow row)
        {
            try
            {
                // A row counts as filled only when its code cell is not null and its name converts
                // to a non-empty string.
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)GridColumn.ConstructionCode].Value))
                {
                    return false;
                }
                else if (CommonMotions.cnvString(row.Cells[(int)GridColumn.ConstructionName].Value).Length == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one caused by a null row, is logged and treated as a
                // blank row.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        #endregion
    }
}
