/*
 * Builds a read-only grid of construction jobs for one period, optionally narrowed to a department
 * and a person, and lets a double-click open the job's budget or ledger dialog. DispData drives
 * each reload: it derives the expense kinds for the period, rebuilds the expense columns, then
 * appends three sections in order (jobs without an approved budget with their subtotal, jobs at
 * the billing-confirmation status whose ledger is still ongoing, and one total row per ledger
 * completion flag) and ends with a grand total. The row builders share long[] accumulators whose
 * slot 0 holds order amounts and slot k+1 the expense at ExpList position k, so ExpList order must
 * match the expense column order. The period spinner and both combo boxes re-run DispData through
 * their change handlers, which are detached while the code itself changes those controls.
 * Selection highlighting keeps the last highlighted row index in m_BeforeGridRow.
 */
#pragma warning disable 0168
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

#pragma warning disable CS8632
#pragma warning disable CS0219          // 代入されたが、その値が使用されることはありませんでした。      
#pragma warning disable CS8629          // Nullable 型の値が Null でした。     
#pragma warning disable CS8602          // Null 参照の可能性のあるものの逆参照です。
#pragma warning disable CS8601          // Null 参照代入の可能性があります。
#pragma warning disable CS8600          // Null リテラルまたは Null 許容値から Null 非許容値への変換です。

#pragma warning disable IDE1006     // 命名スタイル

namespace ProcessManagement.Forms.DataEntry
{
    /***********************************************************/
    /// <summary>
    /// 未作成台帳確認画面
    /// </summary>
    public partial class FrmPriceOfBudget : Form
    {
        #region private定数
        /// <summary>
        /// DataGridViewデータ参照enum
        /// </summary>
        private enum GetDataEnum : int
        {
            /// <summary>
            /// Positions into each object[] returned by SetNotCreateRowData's query, matching its
            /// SELECT list order; SetNotComplateRowData reads the same positions by number, but its
            /// query puts ExpensesValue at 14 and ExpensesRaito at 15.
            /// </summary>
            DepDisp,            // 0
            DepCode,            // 1
            DepName,            // 2     
            ConstrCode,         // 3
            ConstrName,         // 4
            ManDisp,            // 5
            ManCode,            // 6
            ManName,            // 7
            OrderDate,          // 8
            /// <summary>
            /// The budget's or ledger's decided price when one exists, otherwise the job's own
            /// decided price, through the ifNull in each query.
            /// </summary>
            OrValue,            // 9
            Stat,               // 10
            ExpDisp,            // 11
            ExpCode,            // 12
            ExpName,            // 13
            ExpRaito,           // 14
            ExpVal,             // 15
            /// <summary>
            /// Filled from A.BillingDate, the last column selected, and shown in the 請求確認日 column.
            /// </summary>
            RequestCheckDate    // 16
        }

        /// <summary>
        /// DataGridViewカラムenum
        /// </summary>
        private enum GridColumn : int
        {
            /// <summary>
            /// Values equal the designer's column positions (Column1, Column9, Column2, Column3,
            /// Column4, Column5, Column6, Column10, Column7, Column8); expense columns start right
            /// after OrdersPrice at index 10, which is also the member count that
            /// CreateExpensesColumn and CreateRowData use as that start.
            /// </summary>
            No,                 // 0
            /// <summary>
            /// Hidden column; SubProcessExecute reads it for the access check, and total rows and
            /// padding rows leave it empty.
            /// </summary>
            DepartmentCode,     // 1
            DepartmentName,     // 2
            PersonName,         // 3
            /// <summary>
            /// Hidden column holding the job code, or s_TotalCode on rows written by
            /// DisplayTotalRow.
            /// </summary>
            ConstrCode,         // 4
            ConstrName,         // 5
            OrderDate,          // 6
            RequestCheckDate,   // 7
            ConstrStatus,       // 8
            /// <summary>
            /// Total rows write slot 0 of their accumulator here and slot k into column 9 + k.
            /// </summary>
            OrdersPrice,        // 9
        }

        /// <summary>
        /// DataGridViewタイトル行enum
        /// </summary>
        private enum RowTitleNum : int
        {
            /// <summary>
            /// Indexes s_TotalTitleArray; SetCreateRowData passes the completion flag value plus
            /// one, so flag 0 uses the DataType2 title and flag 1 the DataType3 title.
            /// </summary>
            DataType1,      // 台帳未作成 
            DataType2,      // 台帳作成済
            DataType3,      // 台帳完了済
            AllTotal,       // 総合計
        }

        /// <summary>
        /// タイトル行文字列
        /// </summary>
        private static string[] s_TotalTitleArray =
        {
            "＊台帳　未作成分  合計＊",
            "＊台帳　作成済　　合計＊",
            "＊台帳　完了済　　合計＊",
            "＊＊　　総　　合　　計　　＊＊",
        };

        /// <summary>
        /// Centers a 682 by 368 area on the primary screen, e.g. a 1920 by 1080 screen gives (619,
        /// 356); the sizes are consts, so reading them before their declaration is allowed.
        /// </summary>
        private System.Drawing.Point m_LocationPoint =
            new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Width / 2 - s_MyWidth / 2,
                              Screen.PrimaryScreen.Bounds.Height / 2 - s_MyHeight / 2);
        /// <summary>
        /// Expense columns appended by the latest CreateExpensesColumn call, one per ExpList entry,
        /// with their cell styles in the parallel array below.
        /// </summary>
        private DataGridViewColumn[] m_GridExpColList;
        private DataGridViewCellStyle[] m_GridExpCellStyleList;

        private const int s_MyWidth = 682;      // フォーム幅
        private const int s_MyHeight = 368;     // フォーム高さ(最小)
        /// <summary>
        /// Marker stored in the hidden job code cell of total rows; DefaultRowChangeColor compares
        /// against it to give those rows back their total colors.
        /// </summary>
        private const int s_TotalCode = 999999999;

        /// <summary>
        /// SetRowColor paints total rows with these, and SelectRowChangeColor treats a black
        /// department name cell as a total row and leaves it alone.
        /// </summary>
        private static Color s_RowTotalBackColor = Color.Black;
        private static Color s_RowTotalForeColor = Color.White;

        /// <summary>
        /// Set to DialogResult.None by btnEnd_Click just before the form closes.
        /// </summary>
        private DialogResult m_EndButton;
        private bool m_NextProc;
        /// <summary>
        /// 0 means the current period from CommonMotions.GetPeriodYear is shown; any other value is
        /// loaded into the spinner by SetInitnumUDConstPro.
        /// </summary>
        private int m_FirstStartPeriod;
        /// <summary>
        /// Default to the logged-in user's department and person codes when the form is
        /// constructed.
        /// </summary>
        private int m_FirstStartDepartmentCode = CommonMotions.LoginUserData.DepartmentCode;
        private int m_FirstStartPersonCode = CommonMotions.LoginUserData.PersonCode;

        /// <summary>
        /// Non-null while a help window opened from this form is showing; FrmHelp_FormClosed resets
        /// it.
        /// </summary>
        private FrmHelp helpfrm;

        #endregion

        #region pubriPropaty
        /// <summary>
        /// 終了ボダンのクリック確認
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }

        /// <summary>
        /// 画面表示位置のプロパティ
        /// </summary>
        public Point LocationPoint
        {
            get { return m_LocationPoint; }
            set { m_LocationPoint = value; }
        }

        /// <summary>
        /// リスト印刷の実施状況を返す
        /// </summary>
        public bool NextProc
        {
            get { return m_NextProc; }
        }
        /// <summary>
        /// 予算登録呼び出し時の期の教える
        /// </summary>
        public int FirstStartPeriod
        {
            // SetInitnumUDConstPro reads this only from the Load handler, so it has to be set
            // before the form is shown to take effect.
            get { return m_FirstStartPeriod; }
            set { m_FirstStartPeriod = value; }
        }
        /// <summary>
        /// 予算登録呼び出し時の部署コードを教える
        /// </summary>
        public int FirstStartDepartmentCode
        {
            get { return m_FirstStartDepartmentCode; }
            set { m_FirstStartDepartmentCode = value; }
        }
        /// <summary>
        /// 予算登録呼び出し時の担当者を教える
        /// </summary>
        public int FirstStartPersonCode
        {
            get { return m_FirstStartPersonCode; }
            set { m_FirstStartPersonCode = value; }
        }
        #endregion

        #region privateメンバ変数
        /// <summary>
        /// ＬＯＧ出力設定
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Gridのカレント行保管
        /// </summary>
        int m_BeforeGridRow = -1;

        /// <summary>
        /// 選択行色
        /// </summary>
        private static Color s_RowSelectForeColor = Color.White;
        /// <summary>
        /// Applied by SelectRowChangeColor to the selected row; DefaultRowChangeColor later
        /// restores white, the alternating color or the total colors.
        /// </summary>
        private static Color s_RowSelectBackColor = Color.Blue;
        #endregion

        #region public Method

        /// <summary>
        /// constructor
        /// </summary>
        public FrmPriceOfBudget()
        {
            // The designer wires only the button, grid and Load handlers; the period and combo
            // change handlers are attached later by the load code.
            InitializeComponent();
        }
        #endregion

        #region private Method

        #region イベント制御Method
        /// <summary>
        /// 工期変更確認イベント
        /// </summary>
        private void SetControlEvent()
        {
            // Subscribes numUDConstPro_ValueChanged, which rebuilds both combo lists and reloads
            // the grid whenever the period changes.
            try
            {
                // 工期変更確認イベント
                this.numUDConstPro.ValueChanged += new EventHandler(numUDConstPro_ValueChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 選択部署変更イベント
        /// </summary>
        private void SubControlEvent()
        {
            // Detaches the period handler and both combo handlers; removing a delegate that is not
            // subscribed does nothing, so this can run in any state.
            try
            {
                // 工期変更確認イベント
                this.numUDConstPro.ValueChanged -= new EventHandler(this.numUDConstPro_ValueChanged);
                // 工事部署変更イベント
                this.cmbDepartment.TextChanged -= new EventHandler(this.cmbDepartment_TextChanged);
                // 工事担当変更イベント
                this.cmbConstructionPerson.TextChanged -= new EventHandler(this.cmbConstructionPerson_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion

        #region dgvMain制御Method
        /// <summary>
        /// GridView表示データ設定
        /// </summary>
        private void DispData()
        {
            // Every reload goes through here, and the steps must keep this order because each row
            // builder indexes expense columns and accumulator slots by position in the ExpList
            // that was just used to build the columns.
            DataGridViewEX dgvMain = this.dgvMain;
            try
            {
                dgvMain.Rows.Clear();
                List<int> nConstrCodeList = new List<int>();
                List<KeyValuePair<int, string>> ExpList = new List<KeyValuePair<int, string>>();
                List<DepartmentExpenses> DepExpList = new List<DepartmentExpenses>();
                // Creates fresh lists for the current period; on success ExpList has at least
                // three entries because of its padding.
                GetExpensesList((int)numUDConstPro.Value, out ExpList, out DepExpList);
                // Replaces the previous reload's expense columns, so the grid has 10 plus
                // ExpList.Count columns.
                CreateExpensesColumn(ExpList);

                // Slot 0 accumulates order amounts and slot k+1 the expense at ExpList position k,
                // e.g. three expense kinds give four slots.
                long[] TotalArea = new long[ExpList.Count + 1];

                // Adds its section subtotal into TotalArea; SetNotComplateRowData adds rows but
                // leaves TotalArea untouched, and SetCreateRowData adds one row and one
                // contribution per completion flag.
                SetNotCreateRowData(DepExpList, ref nConstrCodeList, ref ExpList, ref TotalArea);
                SetNotComplateRowData(ExpList);
                SetCreateRowData(ExpList, ref TotalArea);
                // Grand total row, preceded by a blank row.
                DisplayTotalRow((int)RowTitleNum.AllTotal, TotalArea);

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // 表示行数・スクロールバーの表示有無変更対応
                if (CommonDefine.s_MaxInitLineCount > dgvMain.RowCount)
                {
                    // Runs after an exception as well: pads the grid with blank rows up to
                    // CommonDefine.s_MaxInitLineCount, e.g. a limit of 40 with 12 rows adds 28,
                    // and adds nothing when the grid already has that many.
                    dgvMain.RowCount += CommonDefine.s_MaxInitLineCount - dgvMain.RowCount;
                }
            }
        }

        /// <summary>
        /// 未配属工事初期行表示
        /// ※帳票未作成工事抽出
        /// </summary>
        /// <param name="DepExpList">部署別経費率</param>
        /// <param name="ExpList">開拓工事分析</param>
        /// <param name="nConstrCodeList"></param>
        /// <param name="TotalArea"></param>
        private void SetNotCreateRowData(List<DepartmentExpenses> DepExpList, ref List<int> nConstrCodeList,
                                         ref List<KeyValuePair<int, string>> ExpList, ref long[] TotalArea)
        {
            // Lists jobs of the period whose status is one of the TargetStatusSQL states and that
            // have no approved budget-completion record, one grid row per job with its budget
            // expenses, followed by a subtotal row. The query returns one row per job and budget
            // component, so the code first collects the distinct job codes and then merges each
            // job's rows with CreateRowData.
            IOConstructionBaseInfo ioCon = new IOConstructionBaseInfo();
            // Stays null when the query fails and is zero-filled when it returns nothing; the
            // finally block passes it to DisplayTotalRow in every case.
            long[] DatArea = null;
            try
            {
                Int32 Preiod = (int)numUDConstPro.Value;
                // A 0 from either helper means the matching filter below is not added.
                Int32 DepCode = GetDepartmentCode();
                Int32 PersonCode = GetConstructionPersonCode();

                StringBuilder sbStr = new StringBuilder();

                sbStr.Append("SELECT");

                // 部署情報
                sbStr.Append(" C1.DISPLAYORDER AS DepDisp");
                sbStr.Append(", C1.DepartmentCode AS DepCode");
                sbStr.Append(", A1.DetailString As DepName");
                sbStr.Append(", A.CONSTRUCTIONCODE As ConstrCode");
                sbStr.Append(", E1.DETAILSTRING As ConstrName");

                // 工事担当情報
                sbStr.Append(", B1.DISPLAYORDER AS ManDisp");
                sbStr.Append(", A.CONSTRUCTIONPERSONCODE As ManCode");
                sbStr.Append(", B1.PERSONNAME As ManName");

                //受注データ
                sbStr.Append(", CASE");
                // When the stored order date equals DateTime.MinValue's date, the provisional
                // order date is returned instead; this literal uses the current culture's short
                // date pattern, while SetNotComplateRowData writes '0001/01/01' directly.
                sbStr.AppendFormat(" WHEN DATE(A.ORDERDATE) = DATE('{0}')", DateTime.MinValue.ToShortDateString());
                sbStr.Append(" Then A.ProvisionalOrderDate");
                sbStr.Append(" Else A.ORDERDATE");
                sbStr.Append(" End As ORDERDATE");
                // Prefers the budget's decided price when a budget row exists.
                sbStr.Append(", ifNull(Bud.OrdersDecisionPrice, A.ORDERSDECISIONPRICE) As OrValue");
                sbStr.Append(", A.CONSTRUCTIONSTATUSFLG As Stat");

                // 経費情報
                sbStr.Append(", ExpName.DisplayOrder AS ExpDisp");
                sbStr.Append(", Budget.ComponentCode As ExpCode");
                sbStr.Append(", ExpName.NameString As ExpName");
                // Selected to fill position 14, but the estimate further down takes its rates from
                // DepExpList rather than from this column.
                sbStr.Append(", D1.EXPENSESRAITO As ExpRaito");
                sbStr.Append(", Budget.ExecutionAmount As ExpVal");

                sbStr.Append(", A.BillingDate");

                sbStr.Append(" FROM");

                // 工事基本情報
                sbStr.Append(" CONSTRUCTIONBASEINFO A");
                // Inner join, so a job without a detail row of the Construction kind is left out
                // entirely.
                sbStr.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL E1");       // 工事名
                sbStr.Append("        On E1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbStr.AppendFormat("  AND E1.DETAILNO = {0}",
                        (int)CommonDefine.ConstructionInfo.Construction);
                sbStr.Append(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL A1");       // 部署名称
                sbStr.Append("       ON A1.ConstructionCode = A.ConstructionCode");
                sbStr.AppendFormat(" And A1.DetailNo = {0}",
                        (int)CommonDefine.ConstructionInfo.Department);
                // 工事予算データ
                sbStr.Append(" LEFT JOIN CONSTRUCTIONBUDGET AS Bud");
                sbStr.Append(" ON Bud.ConstructionCode = A.ConstructionCode");
                // Only group-1 budget details join, and each component becomes its own result row,
                // so one job spans as many rows as it has components, or one row with null expense
                // fields if it has none.
                sbStr.Append(" LEFT JOIN CONSTRUCTIONBUDGETDETAIL AS Budget");
                sbStr.Append("       ON Budget.ConstructionCode = A.ConstructionCode");
                sbStr.AppendFormat(" And Budget.GroupCount = {0}",
                        (int)CommonDefine.ConstructionNumber.Gr1);

                //工種名称
                sbStr.Append(" LEFT JOIN DEPARTMENTMASTER C1");
                sbStr.Append("       On C1.DEPARTMENTCODE = A.ConstrDepCode");
                //　経費名称
                sbStr.Append(" LEFT JOIN divisionmaster AS ExpName");
                sbStr.AppendFormat(" ON ExpName.DivisionCode = {0}",
                                    (int)CommonDefine.VariousDivisions.ExpensesName);
                sbStr.Append("       And ExpName.NameCode = Budget.ComponentCode");
                // Department expense rate for this period and expense kind, reached through the
                // job's department.
                sbStr.Append(" LEFT JOIN DEPARTMENTEXPENSESMASTER D1");
                sbStr.Append("       ON D1.DEPARTMENTCODE = C1.DEPARTMENTCODE");
                sbStr.AppendFormat(" AND D1.EXPENSESPERIOD = {0}", Preiod);
                sbStr.Append("       AND D1.NameCode = ExpName.NameCode");
                // 担当者情報
                sbStr.Append(" LEFT JOIN PERSONINCHARGEMASTER B1");
                sbStr.Append("       On B1.PERSONCODE = A.CONSTRUCTIONPERSONCODE");

                sbStr.Append(" WHERE");

                // パラメータで指定された期に作成された工事のみ
                if (CommonMotions.BasePeriodYear())     // 基準が契約日
                {
                    sbStr.AppendFormat(" A.CONSTRUCTIONPERIOD = {0}", Preiod);
                }
                else
                {
                    sbStr.AppendFormat(" A.ConstructionYear = {0}", Preiod);
                }

                // 搬入工事、部署引継ぎ工事を除く
                sbStr.AppendFormat(" AND A.TYINGFLG != {0}", (int)CommonDefine.TyingConst.Introduction);
                // Together with the tying-flag condition, leaves out jobs whose tying or join flag
                // marks them as introduced.
                sbStr.AppendFormat(" AND A.JOINFLG != {0}", (int)CommonDefine.JoinConst.Introduction);

                // 工事台帳以前の工事のみ
                sbStr.Append(" And");
                // TargetStatusSQL("A.") returns text of the form " A.ConstructionStatusFlg IN
                // (...)" listing the five early statuses.
                sbStr.Append(TargetStatusSQL("A."));

                // 工事台帳が存在しない工事のみ抽出
                sbStr.Append(" And NOT EXISTS(");
                sbStr.Append("         SELECT * FROM processapproval As Approval");
                sbStr.Append("         WHERE");
                sbStr.Append("            Approval.ConstructionCode = A.CONSTRUCTIONCODE");
                sbStr.AppendFormat("      And Approval.ApprovalCode = {0}",
                                    (int)CommonDefine.ProjectStatusInfo.BudgetComp);
                sbStr.Append("            And Approval.SeqNo = 1");
                sbStr.AppendFormat("      And Approval.ApprovalStatus = {0})",
                                    (int)CommonDefine.ApprovalStatus.Approval);

                // 部署が指定されていたらその部署のみ
                if (DepCode > 0)
                {
                    // Both the department code and the department name stored on the job must
                    // match; the combo text is embedded in a quoted literal after doubling
                    // backslashes and single quotes, e.g. A'B becomes A''B.
                    sbStr.AppendFormat(" AND A.ConstrDepCode = {0}", DepCode);
                    sbStr.AppendFormat(" And A1.DetailString = '{0}'",
                                        cmbDepartment.Text.Replace("\\", "\\\\").Replace("'", "''"));
                }
                // 担当者が指定されていたらその担当者のみ
                if (PersonCode > 0)
                {
                    sbStr.AppendFormat(" AND A.CONSTRUCTIONPERSONCODE = {0}", PersonCode);
                }

                //工事番号順でソート
                sbStr.Append(" ORDER BY DepDisp, ManDisp, ConstrCode, ExpDisp");

                // The ORDER BY just appended keeps all rows of one job adjacent, which
                // NotCreateGetProcList and CreateRowData depend on, and places departments and
                // persons in display order.
                ArrayList DataArList = new ArrayList();
                // On a failed query the method returns, and the finally block still runs.
                if (!ioCon.ExecuteReader(sbStr.ToString(), ref DataArList, true))
                {
                    return;
                }

                if (DataArList.Count == 0)
                {
                    // A zero-filled array makes the subtotal row show 0 in every column rather
                    // than being skipped.
                    DatArea = new long[ExpList.Count + 1];
                    return;
                }

                // 既存工事を書き出す
                NotCreateGetProcList(DataArList, ref nConstrCodeList);

                // 未配属データ表示
                DataGridViewEX dgvMain = this.dgvMain;
                // nConstrCodeList now holds the job codes in result order with consecutive
                // duplicates removed; the grid is cleared so this section starts at the top.
                dgvMain.Rows.Clear();
                Int32 DatCols = ExpList.Count + 1;
                // DatArea collects the section subtotal and DataArea the current job's values,
                // both laid out like TotalArea.
                DatArea = new long[DatCols];
                int nCount = 1;
                long[] DataArea = new long[DatCols];
                // Sized to the current column count, so CreateExpensesColumn must already have
                // run.
                object[] DspData = new object[dgvMain.ColumnCount];
                // Seeded with the first row's department name, so no blank row is inserted before
                // the first job.
                string OldDepartment = CommonMotions.cnvString(((object[])DataArList[0])[2]);
                foreach (int ConstrCode in nConstrCodeList)
                {
                    // Both buffers are reused for every job and cleared first, so a value from the
                    // previous job cannot carry over into a slot this job leaves empty.
                    Array.Clear(DspData, 0, DspData.Length);
                    Array.Clear(DataArea, 0, DataArea.Length);
                    CreateRowData(DataArList, ConstrCode, ExpList, ref DspData, ref DataArea);

                    // 部署が変わったら空行挿入
                    string NewDepartment = CommonMotions.cnvString(DspData[(int)GridColumn.DepartmentName]);
                    // Inserts a blank separator row whenever the department name changes, e.g.
                    // departments A, A, B produce one blank row before the first B job.
                    if (OldDepartment != NewDepartment)
                    {   // 部署変更
                        dgvMain.Rows.Add(1);
                    }
                    OldDepartment = NewDepartment;

                    // Rows.Add(1) returns the index of the new row.
                    int nRow = dgvMain.Rows.Add(1);
                    foreach (DataGridViewCell Cell in dgvMain.Rows[nRow].Cells)
                    {
                        int nCol = Cell.ColumnIndex;
                        switch (nCol)
                        {
                            // Running number within this section, starting at 1.
                            case (int)GridColumn.No:                // No.
                                Cell.Value = nCount++;
                                break;
                            case (int)GridColumn.DepartmentCode:        // 部署CD
                            case (int)GridColumn.DepartmentName:        // 部署名
                            case (int)GridColumn.PersonName:        // 担当者名
                            case (int)GridColumn.ConstrCode:        // 工事番号
                            case (int)GridColumn.ConstrName:        // 工事名
                            case (int)GridColumn.OrderDate:         // 受注日
                            case (int)GridColumn.RequestCheckDate:         // 請求確認
                            case (int)GridColumn.ConstrStatus:      // 状態
                                Cell.Value = DspData[nCol];
                                break;
                            case (int)GridColumn.OrdersPrice:      // 受注金額
                                // Shown with thousands separators, e.g. 1234567 becomes
                                // "1,234,567".
                                Cell.Value = CommonMotions.cnvLong(DspData[nCol]).ToString("#,0");
                                break;
                            // Expense columns: column 10 + k shows ExpList[k], e.g. column 11 maps
                            // to ExpList[1].
                            default:                        // 経費金額
                                long DdExp = CommonMotions.cnvLong(DspData[nCol]);
                                int DepCD = CommonMotions.cnvInt(DspData[(int)GridColumn.DepartmentCode]);
                                int DivCD = ExpList[nCol - ((int)GridColumn.OrdersPrice + 1)].Key;
                                // Looks up this job's department rate for the column's expense
                                // kind.
                                DepartmentExpenses[] ExpRec = DepExpList.Cast<DepartmentExpenses>().Where(x => x.DepartmentCode == DepCD && x.NameCode == DivCD)
                                    .ToArray<DepartmentExpenses>();
                                // When the job has no stored expense above zero for this kind and
                                // its department has a rate, the value is estimated as order
                                // amount × rate / 100 through cnvRoundUp, e.g. 1,000,000 at rate
                                // 3.5 gives 35,000, and also written into this job's accumulator
                                // slot.
                                if (ExpRec.Count() > 0 && DdExp < 1 && DepCD > 0)
                                {
                                    double ExpRaito = ExpRec[0].ExpensesRaito / 100;
                                    DdExp = CommonMotions.cnvLong(DspData[(int)GridColumn.OrdersPrice]);
                                    DdExp = CommonMotions.cnvRoundUp(DdExp * ExpRaito);
                                    // Slot pdfNo + 1 because slot 0 holds the order amount.
                                    int pdfNo = ExpArraryIndex(DivCD, ExpList);
                                    DataArea[pdfNo + 1] = DdExp;
                                }

                                // 開拓経費はHeadertextのみ表示とする
                                if (dgvMain.Columns[Cell.ColumnIndex].HeaderText.Length >= 1)
                                {
                                    // Padding columns from GetExpensesList have an empty header
                                    // and stay blank; the header check above decides this.
                                    Cell.Value = DdExp.ToString("#,0");
                                }
                                break;
                        }
                    }
                    // Adds this job's order and expense values into the section subtotal.
                    for (int ii = 0; ii < DatArea.Length; ii++)
                    {
                        DatArea[ii] += DataArea[ii];
                    }
                }
                // The section subtotal goes into the grand total once all jobs are shown.
                for (int ii = 0; ii < TotalArea.Length; ii++)
                {
                    TotalArea[ii] += DatArea[ii];
                }
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ioCon.close();
                ioCon = null;
                // Subtotal row for this section, written with no blank row before it.
                DisplayTotalRow((int)RowTitleNum.DataType1, DatArea, false);
            }
        }

        /// <summary>
        /// 未配属工事初期行表示
        /// ※帳票未完了工事抽出
        /// </summary>
        private void SetNotComplateRowData(List<KeyValuePair<int, string>> ExpList)
        {
            // Lists jobs of the period whose status is exactly the 請求確認 state and whose ledger is
            // still ongoing, one grid row per job with its ledger expense values. Unlike the other
            // two sections it adds no subtotal row and does not touch the shared totals.
            IOConstructionBaseInfo ioCon = new IOConstructionBaseInfo();
            try
            {
                // CPUに負担がかかるSQLのため工期を絞り込む
                Int32 Preiod = (int)numUDConstPro.Value;
                Int32 DepCode = GetDepartmentCode();
                Int32 PersonCode = GetConstructionPersonCode();

                // 請求確認以前は除く
                var BillingData = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認"));
                // The lookup just above uses First, which throws when no status carries the 請求確認
                // label; the catch logs it and this section stays empty.
                int iBilling = BillingData.Key;

                StringBuilder sbStr = new StringBuilder();

                sbStr.Append("SELECT");

                // 部署情報
                sbStr.Append(" C1.DISPLAYORDER AS DepDisp");
                sbStr.Append(", C1.DepartmentCode AS DepCode");
                sbStr.Append(", A1.DetailString As DepName");
                sbStr.Append(", A.CONSTRUCTIONCODE As ConstrCode");
                sbStr.Append(", E1.DETAILSTRING As ConstrName");

                // 工事担当情報
                sbStr.Append(", B1.DISPLAYORDER AS ManDisp");
                sbStr.Append(", A.CONSTRUCTIONPERSONCODE As ManCode");
                sbStr.Append(", B1.PERSONNAME As ManName");

                //受注データ
                sbStr.Append(", CASE");
                // Same fallback to the provisional order date, with the minimum date written as a
                // fixed literal.
                sbStr.Append(" WHEN DATE(A.ORDERDATE) = DATE('0001/01/01')");
                sbStr.Append(" Then A.ProvisionalOrderDate");
                sbStr.Append(" Else A.ORDERDATE");
                sbStr.Append(" End As ORDERDATE");
                // Prefers the ledger's decided price.
                sbStr.Append(", ifNull(Ledger.OrdersDecisionPrice, A.ORDERSDECISIONPRICE) As OrValue");
                sbStr.Append(", A.CONSTRUCTIONSTATUSFLG As Stat");

                // 経費情報
                sbStr.Append(", ExpName.DisplayOrder AS ExpDisp");
                sbStr.Append(", ChgExp.NameCode As ExpCode");
                sbStr.Append(", ExpName.NameString As ExpName");
                // Lands at position 14, which the row loop reads as the expense amount; position
                // 15 holds the rate and is not displayed.
                sbStr.Append(", ChgExp.ExpensesValue");
                sbStr.Append(", ChgExp.ExpensesRaito");

                sbStr.Append(", A.BillingDate");

                sbStr.Append(" FROM");

                // 工事情報テーブルのみを作成完了工事台帳と結合
                sbStr.Append("   constructionledger AS Ledger");

                // 工事情報
                sbStr.Append("   Inner Join CONSTRUCTIONBASEINFO AS A");
                // Because the query starts from the ledger table and inner-joins the job, only
                // jobs that already have a ledger row can appear.
                sbStr.Append("          On A.CONSTRUCTIONCODE = Ledger.CONSTRUCTIONCODE");

                sbStr.Append("   INNER JOIN CONSTRUCTIONBASEINFODETAIL AS E1");       // 工事名
                sbStr.Append("          On E1.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbStr.AppendFormat("    AND E1.DETAILNO = {0}", (int)CommonDefine.ConstructionInfo.Construction);


                sbStr.Append("   LEFT JOIN CONSTRUCTIONBASEINFODETAIL AS A1");        // 部署名称
                sbStr.Append("         ON A1.ConstructionCode = A.ConstructionCode");
                sbStr.AppendFormat("   And A1.DetailNo = {0}", (int)CommonDefine.ConstructionInfo.Department);


                // 開拓経費情報
                sbStr.Append("   LEFT JOIN constrledgerexpenses AS ChgExp");
                // Left join, so a ledger without expense rows still yields one result row with
                // null expense fields.
                sbStr.Append("         ON ChgExp.ConstructionCode = A.ConstructionCode");

                //　経費名称
                sbStr.Append("   LEFT JOIN divisionmaster AS ExpName");
                sbStr.AppendFormat("   ON ExpName.DivisionCode = {0}",
                                    (int)CommonDefine.VariousDivisions.ExpensesName);
                sbStr.Append("         And ExpName.NameCode = ChgExp.NameCode");

                //工種名称
                sbStr.Append("   LEFT JOIN DEPARTMENTMASTER AS C1");
                sbStr.Append("         On C1.DEPARTMENTCODE = A.ConstrDepCode");

                // 担当者情報
                sbStr.Append("   LEFT JOIN PERSONINCHARGEMASTER AS B1");
                sbStr.Append("         On B1.PERSONCODE = A.CONSTRUCTIONPERSONCODE");

                sbStr.Append(" WHERE");

                // パラメータで指定された期に作成された工事のみ
                if (CommonMotions.BasePeriodYear())     // 基準が契約日
                {
                    sbStr.AppendFormat(" A.CONSTRUCTIONPERIOD = {0}", Preiod);
                }
                else
                {
                    sbStr.AppendFormat(" A.ConstructionYear = {0}", Preiod);
                }

                // 搬入工事、部署引継ぎ工事を除く
                sbStr.AppendFormat(" AND A.TYINGFLG != {0}", (int)CommonDefine.TyingConst.Introduction);
                sbStr.AppendFormat(" AND A.JOINFLG != {0}", (int)CommonDefine.JoinConst.Introduction);

                // 請求確認以前は除く
                sbStr.AppendFormat(" AND A.ConstructionStatusFlg = {0}", iBilling);

                // 台帳未完了分のみ抽出
                sbStr.AppendFormat(" AND Ledger.ComplateFlg = {0}", (int)CommonDefine.ProcessStatus.Ongoing);

                // 部署が指定されていたらその部署のみ
                if (DepCode > 0)
                {
                    // The conditions written just before keep only jobs exactly at the
                    // billing-confirmation status and only ledgers flagged Ongoing; the department
                    // filter here matches both code and name as in the first query.
                    sbStr.AppendFormat(" AND A.ConstrDepCode = {0}", DepCode);
                    sbStr.AppendFormat(" And A1.DetailString = '{0}'",
                                        cmbDepartment.Text.Replace("\\", "\\\\").Replace("'", "''"));
                }
                // 担当者が指定されていたらその担当者のみ
                if (PersonCode > 0)
                {
                    sbStr.AppendFormat(" AND A.CONSTRUCTIONPERSONCODE = {0}", PersonCode);
                }

                // Same ordering as the first query, keeping each job's rows adjacent.
                sbStr.Append(" ORDER BY DepDisp, ManDisp, ConstrCode, ExpDisp");

                ArrayList DataArList = new ArrayList();
                if (!ioCon.ExecuteReader(sbStr.ToString(), ref DataArList, true))
                {
                    return;
                }

                if (DataArList.Count == 0)
                {
                    // An empty result adds nothing to the grid.
                    return;
                }

                // 未配属データ表示
                DataGridViewEX dgvMain = this.dgvMain;
                List<int> ComConstrCodeList = new List<int>();
                // Distinct job codes in result order.
                NotComplateGetProcList(DataArList, ref ComConstrCodeList);
                // Numbering restarts at 1 for this section.
                int sNum = 1;
                // Seeded from the first row, so the first job of this section follows the previous
                // subtotal row with no extra blank row.
                var Department = CommonMotions.cnvString(((object[])DataArList[0])[2]); // 部署名称

                foreach (int Code in ComConstrCodeList)
                {
                    // Collects every row of the current job; the whole result list is scanned once
                    // per job.
                    object[][] DataArray = DataArList.Cast<object[]>().Where(x => CommonMotions.cnvInt(x[3]) == Code)
                        .ToArray<object[]>();

                    DataGridViewRow Row = null;
                    bool FirstRowFlg = true;
                    foreach (object[] objRec in DataArray)
                    {
                        // The job's first row creates the grid row and fills the fixed columns;
                        // later rows of the same job only add expense values to that row.
                        if (FirstRowFlg)
                        {
                            var CurDepartment = CommonMotions.cnvString(objRec[2]); // 部署名称
                            if (Department != CurDepartment)
                            {
                                dgvMain.Rows.Add(1);
                            }
                            Department = CurDepartment;

                            int nRec = dgvMain.Rows.Add(1);
                            Row = dgvMain.Rows[nRec];
                            Row.Cells[(int)GridColumn.No].Value = sNum++;                   // No.
                            Row.Cells[(int)GridColumn.DepartmentCode].Value = objRec[1];    // 部署CD
                            Row.Cells[(int)GridColumn.DepartmentName].Value = objRec[2];    // 部署名
                            Row.Cells[(int)GridColumn.PersonName].Value = objRec[7];        // 担当者名
                            Row.Cells[(int)GridColumn.ConstrCode].Value = objRec[3];        // 工事番号
                            Row.Cells[(int)GridColumn.ConstrName].Value = objRec[4];        // 工事名

                            DateTime OrDate = CommonMotions.cnvDate(objRec[8]);
                            // Dates equal to DateTime.MinValue's date are treated as unset and
                            // leave the cell blank.
                            if (OrDate.Date != DateTime.MinValue.Date)      // 受注日
                            {
                                Row.Cells[(int)GridColumn.OrderDate].Value = OrDate.ToShortDateString();
                            }

                            DateTime ChgDate = CommonMotions.cnvDate(objRec[16]);
                            if (ChgDate.Date != DateTime.MinValue.Date)      // 請求確認
                            {
                                Row.Cells[(int)GridColumn.RequestCheckDate].Value = ChgDate.ToShortDateString();
                            }

                            int Stt = CommonMotions.cnvInt(objRec[10]);
                            // Status code translated to its display label through
                            // CommonDefine.ProjectsStatus.
                            Row.Cells[(int)GridColumn.ConstrStatus].Value = CommonDefine.ProjectsStatus[Stt];  // 状態

                            Row.Cells[(int)GridColumn.OrdersPrice].Value = CommonMotions.cnvInt(objRec[9]).ToString("#,0"); // 受注金額
                        }

                        int ns = 0;
                        // ns is the 1-based position of the expense kind in ExpList, so its value
                        // goes to column OrdersPrice + ns, e.g. the second kind lands in column
                        // 11.
                        foreach (KeyValuePair<int, string> record in ExpList)
                        {
                            ns++;
                            if (record.Key == CommonMotions.cnvInt(objRec[12]) && dgvMain.Columns[ns].HeaderText.Length >= 1)
                            {
                                int Big = (int)GridColumn.OrdersPrice + ns;
                                // Position 14 of this query is ChgExp.ExpensesValue.
                                Row.Cells[Big].Value = CommonMotions.cnvInt(objRec[14]).ToString("#,0");
                                // Stops at the first matching kind.
                                break;
                            }
                        }
                        FirstRowFlg = false;
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ioCon.close();
                ioCon = null;
            }
        }

        // 工事番号リスト作成
        private void NotComplateGetProcList(ArrayList DatArList, ref List<int> nConstrCodeList)
        {
            // Collects distinct job codes on the assumption that each job's rows are adjacent;
            // because the starting value is 0, a leading row whose code converts to 0 is not
            // listed.
            try
            {
                int OldConstrCode = 0;
                foreach (object record in DatArList)
                {
                    int ConstrCode = CommonMotions.cnvInt(((object[])record)[(int)GetDataEnum.ConstrCode]);
                    if (OldConstrCode != ConstrCode)
                    {
                        nConstrCodeList.Add(ConstrCode);
                        OldConstrCode = ConstrCode;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 対象とする工事の状態
        /// 仮受注、受注、部署引継、施工準備、施工開始
        /// </summary>
        /// <param name="strArias"></param>
        private string TargetStatusSQL(string strArias = "")
        {
            // Builds the IN clause for the five states named in the summary by looking up each
            // label's key in CommonDefine.ProjectsStatus, so the labels must match exactly, spaces
            // included. With keys 1, 2, 4, 5, 6 and alias "A." the result would be "
            // A.ConstructionStatusFlg IN (1, 2, 4, 5, 6)". If any label is missing, First throws
            // and an empty string is returned.
            StringBuilder sb = new StringBuilder();
            try
            {
                List<int> ConstrStatusKeyList = new List<int>();                // 仮受注 Or 受注 Or 部署引継ぎ
                ConstrStatusKeyList.Add(CommonDefine.ProjectsStatus
                    .First(x => x.Value.Equals("仮 受 注")).Key);
                ConstrStatusKeyList.Add(CommonDefine.ProjectsStatus
                    .First(x => x.Value.Equals("受　　注")).Key);
                ConstrStatusKeyList.Add(CommonDefine.ProjectsStatus
                    .First(x => x.Value.Equals("部署引継")).Key);
                ConstrStatusKeyList.Add(CommonDefine.ProjectsStatus
                    .First(x => x.Value.Equals("施工準備")).Key);
                ConstrStatusKeyList.Add(CommonDefine.ProjectsStatus
                    .First(x => x.Value.Equals("施工開始")).Key);


                sb.AppendFormat(" {0}ConstructionStatusFlg IN (", strArias);
                // A separator is written before every key except the first.
                bool FirstRec = true;
                foreach (int ConstrStatus in ConstrStatusKeyList)
                {
                    if (!FirstRec)
                    {
                        sb.Append(", ");
                    }
                    sb.AppendFormat("{0}", ConstrStatus);
                    FirstRec = false;
                }
                sb.Append(")");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return string.Empty;
            }
        }

        // 工事番号リスト作成
        private void NotCreateGetProcList(ArrayList DatArList, ref List<int> nConstrCodeList)
        {
            // Same rule as NotComplateGetProcList: distinct codes from adjacent rows, with 0 as
            // the starting value.
            try
            {
                int OldConstrCode = 0;
                foreach (object record in DatArList)
                {
                    int ConstrCode = CommonMotions.cnvInt(((object[])record)[(int)GetDataEnum.ConstrCode]);
                    if (OldConstrCode != ConstrCode)
                    {
                        nConstrCodeList.Add(ConstrCode);
                        OldConstrCode = ConstrCode;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 経費列設定を行う
        /// </summary>
        private void CreateExpensesColumn(List<KeyValuePair<int, string>> ExpList)
        {
            // Resets the expense columns: every column past the ten fixed ones is removed, then
            // one right-aligned read-only text column, 100 pixels wide, is appended per ExpList
            // entry and titled with its name, e.g. three entries give ColExpenses1 to ColExpenses3
            // at indices 10 to 12.
            try
            {
                DataGridViewEX dgvMain = this.dgvMain;
                int ColCnt = Enum.GetNames(typeof(GridColumn)).Length;
                if (ColCnt < dgvMain.ColumnCount)
                {   // 未使用コントロールを削除
                    // Removes from the end so the remaining indices stay valid while deleting.
                    for (int ii = dgvMain.ColumnCount - 1; ii >= ColCnt; ii--)
                    {
                        dgvMain.Columns.RemoveAt(ii);
                    }
                }
                Int32 ExpCnt = ExpList.Count;
                m_GridExpColList = new DataGridViewColumn[ExpCnt];
                m_GridExpCellStyleList = new DataGridViewCellStyle[ExpCnt];

                for (int ii = 0; ii < ExpCnt; ii++)
                {
                    m_GridExpCellStyleList[ii] = new DataGridViewCellStyle();
                    m_GridExpCellStyleList[ii].Alignment = DataGridViewContentAlignment.MiddleRight;
                    m_GridExpCellStyleList[ii].Font = new Font("Century", 9.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

                    m_GridExpColList[ii] = new DataGridViewColumn();
                    // The cell template has to exist before Columns.Add, since a column without
                    // one cannot be added to the grid.
                    m_GridExpColList[ii].CellTemplate = new System.Windows.Forms.DataGridViewTextBoxCell();
                    dgvMain.Columns.Add(m_GridExpColList[ii]);

                    m_GridExpColList[ii].CellTemplate = new DataGridViewTextBoxCell();
                    m_GridExpColList[ii].DefaultCellStyle = m_GridExpCellStyleList[ii];
                    // Padding entries have an empty name, and that empty header is what the
                    // display code checks to leave those columns blank.
                    m_GridExpColList[ii].HeaderText = ExpList[ii].Value;
                    m_GridExpColList[ii].Name = string.Format("ColExpenses{0}", ii + 1);
                    m_GridExpColList[ii].ReadOnly = true;
                    m_GridExpColList[ii].Resizable = DataGridViewTriState.False;
                    m_GridExpColList[ii].SortMode = DataGridViewColumnSortMode.NotSortable;

                    // 表示行数・スクロールバーの表示有無変更対応
                    m_GridExpColList[ii].Width = 100;

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// ﾀﾞｲｱﾛｸﾞ初期行表示
        /// </summary>
        /// <param name="DataArList"></param>
        /// <param name="CurData"></param>
        /// <param name="ExpList"></param>
        /// <param name="DspData"></param>
        /// <param name="ExpensesVal"></param>
        /// <returns></returns>
        private void CreateRowData(ArrayList DataArList, int CurData, List<KeyValuePair<int, string>> ExpList,
                                   ref object[] DspData, ref long[] ExpensesVal)
        {
            // Merges the result rows of job CurData into one display row: every matching row
            // rewrites the same job fields and stores one expense value at the column and slot
            // given by its expense code. It relies on the ORDER BY keeping a job's rows together
            // and stops at the first non-matching row after a match.
            try
            {
                // Equals the first expense column index, 10.
                int ExpCnt = Enum.GetNames(typeof(GridColumn)).Length;  // Gridの列開始位置
                bool FirstDataFlg = false;
                foreach (object[] record in DataArList)
                {
                    if (CommonMotions.cnvInt(record[(int)GetDataEnum.ConstrCode]) != CurData)
                    {
                        if (FirstDataFlg) break;
                        continue;
                    }

                    DspData[(int)GridColumn.DepartmentCode] = record[(int)GetDataEnum.DepCode];     // 部署CD
                    DspData[(int)GridColumn.DepartmentName] = record[(int)GetDataEnum.DepName];     // 部署名
                    DspData[(int)GridColumn.PersonName] = record[(int)GetDataEnum.ManName];         // 担当者名
                    DspData[(int)GridColumn.ConstrCode] = record[(int)GetDataEnum.ConstrCode];      // 工事番号
                    DspData[(int)GridColumn.ConstrName] = record[(int)GetDataEnum.ConstrName];      // 工事名

                    DateTime OrDate = CommonMotions.cnvDate(record[(int)GetDataEnum.OrderDate]);
                    if (OrDate.Date != DateTime.MinValue.Date)          // 受注日
                    {
                        DspData[(int)GridColumn.OrderDate] = OrDate.ToShortDateString();
                    }

                    DateTime ChgDate = CommonMotions.cnvDate(record[(int)GetDataEnum.RequestCheckDate]);
                    if (ChgDate.Date != DateTime.MinValue.Date)          // 請求確認
                    {
                        DspData[(int)GridColumn.RequestCheckDate] = ChgDate.ToShortDateString();
                    }

                    int Stt = CommonMotions.cnvInt(record[(int)GetDataEnum.Stat]);
                    DspData[(int)GridColumn.ConstrStatus] = CommonDefine.ProjectsStatus[Stt];       // 状態

                    DspData[(int)GridColumn.OrdersPrice] = record[(int)GetDataEnum.OrValue];        // 受注金額
                    // Slot 0 of the job's accumulator holds the order amount.
                    ExpensesVal[0] = CommonMotions.cnvInt(record[(int)GetDataEnum.OrValue]);        // 受注金額

                    // A code that is not in ExpList maps to position 0, so its value lands in the
                    // first expense column and slot 1.
                    int nExpName = ExpArraryIndex(CommonMotions.cnvInt(record[(int)GetDataEnum.ExpCode]), ExpList);
                    DspData[ExpCnt + nExpName] = record[(int)GetDataEnum.ExpVal];                   // 経費金額
                    ExpensesVal[nExpName + 1] = CommonMotions.cnvInt(record[(int)GetDataEnum.ExpVal]);// 経費金額
                    FirstDataFlg = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Returns the position of the first ExpList entry with this key, or 0 when none matches,
        /// which cannot be told apart from a match at position 0.
        /// </summary>
        private int ExpArraryIndex(int nExpNo, List<KeyValuePair<int, string>> ExpList)
        {
            try
            {
                int ret = 0;
                for (int ii = 0; ii < ExpList.Count; ii++)
                {
                    if (ExpList[ii].Key == nExpNo)
                    {
                        ret = ii;
                        break;
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 帳票完了行表示
        /// </summary>
        private void SetCreateRowData(List<KeyValuePair<int, string>> ExpList, ref long[] TotalArea)
        {
            // Adds one total row per ledger completion flag, summing ledger order prices and
            // ledger expenses for the period, and adds each flag's sums into the grand total.
            // Unlike the other two queries it applies no department, person, tying or join filter,
            // so these rows cover every ledger of the period apart from non-order jobs.
            IOConstructionBaseInfo ioCon = new IOConstructionBaseInfo();       // 工事基本情報
            DataGridViewEX dgvMain = this.dgvMain;
            try
            {
                // CPUに負担がかかるSQLのため工期を絞り込む
                Int32 Preiod = (int)numUDConstPro.Value;
                // Key of the 非 受 注 status; jobs with it are excluded from both subqueries.
                Int32 NonOrderCode = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                StringBuilder sbStr = new StringBuilder();
                sbStr.Append("Select");
                sbStr.Append(" OrderValue.COMPLATEFLG");
                sbStr.Append(", ExpValue.ExpCode");
                sbStr.Append(", OrderValue.OrderPrice");
                sbStr.Append(", ExpValue.ExpPrice");
                sbStr.Append(" From");
                // First subquery: total ledger order price per completion flag.
                sbStr.Append("    (SELECT");
                sbStr.Append("        A.COMPLATEFLG As COMPLATEFLG");
                sbStr.Append("        , SUM(A.ORDERSDECISIONPRICE) As OrderPrice");
                sbStr.Append("     FROM CONSTRUCTIONLEDGER AS A, CONSTRUCTIONBASEINFO AS B");
                sbStr.Append("     WHERE");
                sbStr.Append("        A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                if (CommonMotions.BasePeriodYear())     // 基準が契約日
                {
                    sbStr.AppendFormat("  AND B.CONSTRUCTIONPERIOD = {0}", Preiod);
                }
                else
                {
                    sbStr.AppendFormat("  AND B.ConstructionYear = {0}", Preiod);
                }
                sbStr.AppendFormat("  AND B.CONSTRUCTIONSTATUSFLG != {0}", NonOrderCode);
                sbStr.Append("     GROUP BY A.COMPLATEFLG) As OrderValue");


                // Second subquery: total ledger expense per completion flag and expense code,
                // taken from expenses that match group-1 ledger detail components.
                sbStr.Append(",   (SELECT");
                sbStr.Append("        A.COMPLATEFLG As COMPLATEFLG");
                sbStr.Append("        , D.NameCode As ExpCode");
                sbStr.Append("        , SUM(D.ExpensesValue) As ExpPrice");
                sbStr.Append("     FROM CONSTRUCTIONLEDGER AS A");
                sbStr.Append("     INNER JOIN CONSTRUCTIONBASEINFO AS B");
                sbStr.Append("            On A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                sbStr.Append("     LEFT JOIN CONSTRUCTIONLEDGERDETAIL AS C");
                sbStr.Append("            ON C.ConstructionCode = A.ConstructionCode");
                sbStr.AppendFormat("      And C.GroupCount = {0}",
                                    (int)CommonDefine.ConstructionNumber.Gr1);
                sbStr.Append("     LEFT JOIN constrledgerexpenses AS D");
                sbStr.Append("           On D.ConstructionCode = A.ConstructionCode");
                sbStr.Append("           And D.NameCode = C.ComponentCode");
                sbStr.Append("     WHERE");
                if (CommonMotions.BasePeriodYear())     // 基準が契約日
                {
                    sbStr.AppendFormat("     B.CONSTRUCTIONPERIOD = {0}", Preiod);
                }
                else
                {
                    sbStr.AppendFormat("     B.ConstructionYear = {0}", Preiod);
                }
                sbStr.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG != {0}", NonOrderCode);
                sbStr.Append("     GROUP BY A.COMPLATEFLG, D.NameCode) As ExpValue");
                // Pairs every expense total with its flag's order total, so the order total
                // repeats on each row of that flag.
                sbStr.Append(" Where ExpValue.COMPLATEFLG = OrderValue.COMPLATEFLG");
                sbStr.Append(" ORDER BY COMPLATEFLG, ExpCode");

                ArrayList DataArList = new ArrayList();
                if (!ioCon.ExecuteReader(sbStr.ToString(), ref DataArList, true))
                    return;

                if (DataArList.Count == 0)
                    return;

                long[] DataArea = new long[ExpList.Count + 1];
                // Flags are visited as 0 up to the number of CompFlagDef names minus one.
                int nMax = Enum.GetNames(typeof(ConstructionLedger.CompFlagDef)).Length;
                for (int ii = 0; ii < nMax; ii++)
                {
                    // Keeps this flag's rows whose expense code converts to a positive number.
                    object[][] DataArray = DataArList.Cast<object[]>()
                        .Where(x => CommonMotions.cnvInt(x[0]) == ii && CommonMotions.cnvInt(x[1]) > 0)
                        .ToArray<object[]>();
                    // Cleared for each flag so its total row holds only that flag's sums.
                    Array.Clear(DataArea, 0, DataArea.Length);
                    if (DataArray.Count() < 0)
                    {
                        switch (ii)
                        {
                            case (int)ConstructionLedger.CompFlagDef.Operateing:
                                DisplayTotalRow((int)RowTitleNum.DataType3, DataArea);
                                break;
                            case (int)ConstructionLedger.CompFlagDef.Complated:
                                InsertZeroTotalRow((int)RowTitleNum.DataType2, DataArea);
                                break;
                        }
                    }
                    else
                    {
                        // A flag with no rows also takes this branch, adding zeros to the grand
                        // total and showing a total row of zeros.
                        foreach (object[] record in DataArray)
                        {
                            int nComplate = CommonMotions.cnvInt(record[0]);
                            int ExpCode = CommonMotions.cnvInt(record[1]);
                            // Every row of the flag carries the same order total, so the repeated
                            // assignment leaves that one value.
                            DataArea[0] = CommonMotions.cnvLong(record[2]);  // OrderPrice

                            int nPDf = 0;
                            // Expense codes absent from ExpList are neither shown nor totaled.
                            if (ExpList.Exists(x => x.Key == ExpCode))
                            {
                                for (int ji = 0; ji < ExpList.Count; ji++)
                                {
                                    if (ExpList[ji].Key == ExpCode)
                                    {
                                        // Offset by one because slot 0 holds the order amount.
                                        nPDf = ji + 1;
                                        break;
                                    }
                                }
                                DataArea[nPDf] = CommonMotions.cnvLong(record[3]);    // ExpPrice
                            }
                        }
                        for (int ii2 = 0; ii2 < TotalArea.Length; ii2++)
                        {
                            TotalArea[ii2] += DataArea[ii2];
                        }
                        // Title index is flag + 1; see RowTitleNum.
                        DisplayTotalRow(ii + 1, DataArea);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ioCon.close();
                ioCon = null;
            }
        }

        /// <summary>
        /// 合計行を表示する(帳票確定リスト)
        /// </summary>
        /// <param name="TitleNo">合計行Noを指定</param>
        /// <param name="TotalArea">合計行を指定</param>
        /// <param name="AddBrankRow">空白行挿入有無</param>
        /// <returns></returns>
        private void DisplayTotalRow(int TitleNo, long[] TotalArea, bool AddBrankRow = true)
        {
            // Appends a total row, optionally after a blank row: the hidden job code cell gets
            // s_TotalCode, the name cell the title, the whole row the total colors, and slot j of
            // TotalArea goes to column OrdersPrice + j. TotalArea therefore needs at least
            // ColumnCount − 9 entries, which holds when it was sized from the same ExpList that
            // built the columns.
            DataGridViewEX dgvMain = this.dgvMain;
            try
            {
                // 合計行タイトル行表示
                if (AddBrankRow)
                {
                    dgvMain.Rows.Add(1);
                }
                int nRow = dgvMain.Rows.Add(1);
                // Marker read by DefaultRowChangeColor to keep the total coloring after a
                // selection moves away.
                dgvMain.Rows[nRow].Cells[(int)GridColumn.ConstrCode].Value = s_TotalCode;
                dgvMain.Rows[nRow].Cells[(int)GridColumn.ConstrName].Value = s_TotalTitleArray[TitleNo];
                dgvMain.Rows[nRow].Cells[(int)GridColumn.ConstrName].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                SetRowColor(dgvMain.Rows[nRow], s_RowTotalBackColor, s_RowTotalForeColor);

                // 合計値表示
                int nColCnt = dgvMain.ColumnCount;
                for (int ii = (int)GridColumn.OrdersPrice,ji=0; ii < nColCnt; ++ii, ++ji)
                {
                    // 開拓経費はHeadertextのみ表示とする
                    if (dgvMain.Columns[ii].HeaderText.Length >= 1)
                    {
                        // Only columns with a header get a value, so padding expense columns stay
                        // blank.
                        dgvMain.Rows[nRow].Cells[ii].Value = TotalArea[ji].ToString("#,0");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
            }

        }

        /// <summary>
        /// 合計行を表示する(帳票確定リスト)
        /// </summary>
        /// <param name="TitleNo">合計行Noを指定</param>
        /// <param name="TotalArea">合計行を指定</param>
        /// <returns></returns>
        private void InsertZeroTotalRow(int TitleNo, long[] TotalArea)
        {
            // Inserts a blank row and a titled total row above the last two rows of the grid: with
            // 10 rows, two rows go in at index 8, the title lands on index 9, and the former rows
            // 8 and 9 move to 10 and 11. Unlike DisplayTotalRow it sets no s_TotalCode marker and
            // writes every column from OrdersPrice on, padding columns included. The grid needs at
            // least two rows, since the insert index is the row count minus two.
            DataGridViewEX dgvMain = this.dgvMain;
            try
            {
                // 最終合計がある為戻る
                int mRow = dgvMain.RowCount;
                // 合計行タイトル行表示
                dgvMain.Rows.Insert(mRow - 2, 2);
                int nRow = dgvMain.RowCount - 3;

                dgvMain.Rows[nRow].Cells[(int)GridColumn.ConstrName].Value = s_TotalTitleArray[TitleNo];
                dgvMain.Rows[nRow].Cells[(int)GridColumn.ConstrName].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                SetRowColor(dgvMain.Rows[nRow], s_RowTotalBackColor, s_RowTotalForeColor);

                // 合計値表示
                int nColCnt = dgvMain.ColumnCount;
                for (int ii = (int)GridColumn.OrdersPrice, ji = 0; ii < nColCnt; ++ii, ++ji)
                {
                    dgvMain.Rows[nRow].Cells[ii].Value = TotalArea[ji].ToString("#,0");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sets the style colors of every cell in the row.
        /// </summary>
        private void SetRowColor(DataGridViewRow CurRow, Color BackColor, Color ForeColor)
        {
            DataGridViewEX dgvMain = this.dgvMain;
            try
            {
                for (int ii = 0; ii < dgvMain.ColumnCount; ii++)
                {
                    CurRow.Cells[ii].Style.BackColor = BackColor;
                    CurRow.Cells[ii].Style.ForeColor = ForeColor;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region cmbDepartment制御Method
        /// <summary>
        /// 工事部署の再作成
        /// 工期が変わった時にのみ呼び出す
        /// </summary>
        private void SetcmbDepartment()
        {
            // Rebuilds the department list for the current period and reselects the previously
            // selected code. The list starts with a (0, "") entry, which GetDepartmentCode turns
            // into no department filter.
            IOMDepartment DepMaster = new IOMDepartment();
            try
            {
                // Captured before the rebind clears the selection.
                int CurDepCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                int Period = (int)numUDConstPro.Value;
                StringBuilder sbStr = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref sbStr, Period, true, false, true);

                ArrayList DataArList = new ArrayList();
                // On a failed query the combo keeps its old contents.
                if (!DepMaster.ExecuteReader(sbStr.ToString(), ref DataArList, true)) return;

                List<KeyValuePair<int, string>> DepList = new List<KeyValuePair<int, string>>();
                DepList.Add(new KeyValuePair<int, string>(0, ""));

                foreach (object[] record in DataArList)
                {
                    KeyValuePair<int, string> BufCbo =
                        new KeyValuePair<int, string>(CommonMotions.cnvInt(record[0]),
                                                      CommonMotions.cnvString(record[1]));
                    DepList.Add(BufCbo);
                }

                // Detached so clearing and rebinding the list do not trigger a grid reload, and
                // reattached once the selection is restored; on first load the removal finds
                // nothing and the later += is the first subscription.
                this.cmbDepartment.TextChanged -= new EventHandler(this.cmbDepartment_TextChanged);
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                ControlsAction.ComboBoxAction.InitDataSetCombBox(cmbDepartment, DepList, true);
                cmbDepartment.SelectedValue = CurDepCode;
                this.cmbDepartment.TextChanged += new EventHandler(this.cmbDepartment_TextChanged);
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                DepMaster.close();
                DepMaster = null;
            }
        }
        #endregion

        #region cmbConstructionPerson制御Method
        /// <summary>
        /// 工事担当者の再作成
        /// 工期もしくは工事部署が変わった時に呼び出す
        /// </summary>
        private void SetcmbPersons()
        {
            // Rebuilds the person list for the current period and department, reselecting the
            // previous person unless no department is chosen, in which case the blank entry (0) is
            // selected.
            IOMPersonInCharge mPerson = new IOMPersonInCharge();
            try
            {
                int CurManCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                {
                    CurManCode = 0; //　工事部署選択しなおし
                }
                int Period = (int)numUDConstPro.Value;
                int DepCode = GetDepartmentCode();
                StringBuilder sbStr = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(ref sbStr, Period, DepCode, 0, false, false, true);
                ArrayList DataArList = new ArrayList();
                if (!mPerson.ExecuteReader(sbStr.ToString(), ref DataArList, true)) return;

                List<KeyValuePair<int, string>> ManList = new List<KeyValuePair<int, string>>();
                ManList.Add(new KeyValuePair<int, string>(0, ""));
                // One buffer is refilled per record; each pair copies the code and name at that
                // moment, so later records do not change pairs already added.
                PersonInChargeMaster BufK = new PersonInChargeMaster();
                foreach (object[] record in DataArList)
                {
                    mPerson.Reader2Struct(record, ref BufK);
                    KeyValuePair<int, string> BufCbo =
                        new KeyValuePair<int, string>(BufK.PersonCode, BufK.PersonName);
                    ManList.Add(BufCbo);
                }

                // Detached during the rebind for the same reason as in SetcmbDepartment.
                this.cmbConstructionPerson.TextChanged -= new EventHandler(this.cmbConstructionPerson_TextChanged);
                cmbConstructionPerson.DataSource = null;
                cmbConstructionPerson.Items.Clear();
                cmbConstructionPerson.Text = "";
                ControlsAction.ComboBoxAction.InitDataSetCombBox(cmbConstructionPerson, ManList, true);
                cmbConstructionPerson.SelectedValue = CurManCode;
                this.cmbConstructionPerson.TextChanged += new EventHandler(this.cmbConstructionPerson_TextChanged);
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                mPerson.close();
                mPerson = null;
            }
        }
        #endregion

        #region その他共通Method

        /// <summary>
        /// 現在選択されている工事部署コードを取得する
        /// </summary>
        /// <returns></returns>
        private int GetDepartmentCode()
        {
            // Returns the department code used to filter queries, 0 meaning all departments.
            try
            {
                int nMaxRank = 3;
                if (cmbDepartment.Items.Count > 2)
                {
                    // With more than two entries (the blank one plus at least two departments) and
                    // a login rank equal to the key at SecurityRankList[3], 0 is returned whatever
                    // is selected.
                    if (CommonMotions.LoginUserSecurity.SecRank ==
                        CommonDefine.SecurityRankList[nMaxRank].Key)
                    {
                        return 0;       // 選択データが１つ(全工事部へのアクセス権限を持つ場合)
                    }
                }
                return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 現在選択されている担当者コードを取得す
        /// </summary>
        /// <returns></returns>
        private int GetConstructionPersonCode()
        {
            try
            {
                // 0 when nothing is selected.
                return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }


        /// <summary>
        /// 担当者から工事部署を設定する
        /// </summary>
        /// <returns></returns>
        private bool SetPerosonToDepartment()
        {
            // When a person is chosen but no department, looks up that person's department for the
            // period, selects it in the combo without firing its handler, and rebuilds the person
            // list under it. Returns true when there is nothing to do, and false when the query
            // fails or finds no record, which makes the callers skip the grid reload.
            IOMPersonInCharge ioMPs = new IOMPersonInCharge();
            try
            {
                int PersonCode = GetConstructionPersonCode();
                if (PersonCode < 1)     // 未選択
                {
                    return true;
                }
                int Period = (int)numUDConstPro.Value;
                if (GetDepartmentCode() > 0)        // 工事部署選択済み
                {
                    return true;
                }

                StringBuilder sbStr = new StringBuilder();
                CommonMotions.CreateMan2DepInfoSQL(ref sbStr, Period, PersonCode, DateTime.MinValue);
                ArrayList DataArList = new ArrayList();
                if (!ioMPs.ExecuteReader(sbStr.ToString(), ref DataArList, true))
                {
                    return false;
                }

                // 確認と設定
                if (DataArList.Count < 1)
                {
                    return false;
                }
                // Position 2 of the first record is the department code.
                object[] object1rec = (object[])DataArList[0];
                PersonInChargeMaster PersMaster = new PersonInChargeMaster();
                PersMaster.DepartmentCode = CommonMotions.cnvInt(object1rec[2]);
                this.cmbDepartment.TextChanged -= new EventHandler(this.cmbDepartment_TextChanged);
                cmbDepartment.SelectedValue = PersMaster.DepartmentCode;
                this.cmbDepartment.TextChanged += new EventHandler(this.cmbDepartment_TextChanged);
                // The department is now selected, so the current person is kept while the list is
                // rebuilt.
                SetcmbPersons();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                ioMPs.close();
                ioMPs = null;
            }
        }
        #endregion

        #region DataGridViewメソッド

        /// <summary>
        /// 行選択バック色設定
        /// カレント行の色を変更する
        /// </summary>
        /// <param name="CurrentRow"></param>
        private void SelectRowChangeColor(int CurrentRow)
        {
            // Highlights the row at m_BeforeGridRow, which dgvMain_SelectionChanged sets to the
            // same index just before calling this.
            try
            {
                DataGridViewEX dgvMain = this.dgvMain;
                DataGridViewRow CurRow = dgvMain.Rows[CurrentRow];
                int nMaxCol = dgvMain.Columns.Count;

                // Total rows are painted black by SetRowColor, so a black department name cell
                // marks a total row and it keeps its colors.
                if (CurRow.Cells[(int)GridColumn.DepartmentName].Style.BackColor == s_RowTotalBackColor)
                {
                    return;
                }

                for (int ii = 0; ii < nMaxCol; ii++)
                {
                    dgvMain.Rows[m_BeforeGridRow].Cells[ii].Style.ForeColor = s_RowSelectForeColor;
                    dgvMain.Rows[m_BeforeGridRow].Cells[ii].Style.BackColor = s_RowSelectBackColor;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// 選択された工事部署に工事を実行する権限を得ているかを確認する
        /// </summary>
        /// <returns></returns>
        private bool ChkExecProcess(int nDepCode, ref int EditFlg)
        {
            // Decides whether the user may open a job of the given department and fills EditFlg
            // for the caller.
            try
            {
                // 管理者は無条件ok
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    // Returns before EditFlg is filled, so the caller keeps its initial 0.
                    return true;
                }

                bool Ret = false;
                // Without the SpareDivision execute permission access is refused; the call also
                // fills EditFlg.
                if (!ClsSecurityPermission.GetExecutePermission(
                        (int)CommonDefine.ProcListName.SpareDivision,
                            ref EditFlg))
                {
                    return Ret;     // 他部署へのアクセス権限がない
                }

                // 参照可能部署も含めて権限を調べる
                foreach (PersonDepartmentMaster rec in CommonMotions.LoginUserRefDepartment)
                {
                    // Access is granted when the department is among the user's reference
                    // departments or is the user's own department.
                    if (rec.DepartmentCode == nDepCode)
                    {
                        Ret = true;
                        break;
                    }
                }

                // 所属部署かどうか
                if (CommonMotions.LoginUserData.DepartmentCode == nDepCode)
                {
                    Ret = true;
                }
                return Ret;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// フォームの実行子処理
        /// </summary>
        private void SubProcessExecute()
        {
            // Opens, for the job in the current row, the ledger screen when ChkExistsLedgerData
            // finds a ledger row and the budget screen otherwise, after checking that the row has
            // a department and that the user may access it.
            try
            {
                // 選択行を取得する
                DataGridViewEX dgvMain = this.dgvMain;
                int ConstrCode = CommonMotions.cnvInt(dgvMain.CurrentRow.Cells[(int)GridColumn.ConstrCode].Value);
                // SelConstrCode holds the hidden department code cell, not a job code.
                int SelConstrCode = CommonMotions.cnvInt(dgvMain.CurrentRow.Cells[(int)GridColumn.DepartmentCode].Value);
                // Total rows and jobs without a department code end here with a message.
                if (SelConstrCode < 1)
                {
                    MessageBox.Show("工事部署が設定されていません", "エラー表示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int EditFlg = 0;
                if(!ChkExecProcess(SelConstrCode, ref EditFlg))
                {
                    MessageBox.Show("対象データにアクセス権限がありません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                bool EditLock = false;
                // EditFlg 0 opens the dialog read-only.
                if (EditFlg == 0)
                {
                    EditLock = true;
                }

                //　工事台帳の有無でダイアログを選択
                if (!ChkExistsLedgerData(ConstrCode))
                {
                    // 予算書確認画面
                    SubProcessExecuteBudget(SelConstrCode, ConstrCode, EditLock);
                }
                else
                {
                    // 工事台帳確認画面
                    SubProcessExecuteLedger(SelConstrCode, ConstrCode, EditLock);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳の有無をチェック
        /// </summary>
        /// <param name="nConstrCode"></param>
        /// <returns></returns>
        private bool ChkExistsLedgerData(int nConstrCode)
        {
            // Returns true only when a ledger row with this job code is found; a failed lookup or
            // an exception also returns false, which sends the caller to the budget screen.
            IOConstructionLedger ioLedger = new IOConstructionLedger();

            try
            {
                StringBuilder sbStr = new StringBuilder();
                sbStr.Append(ioLedger.CreatePrimarykeyString(nConstrCode));
                ConstructionLedger recLedger = new ConstructionLedger();
                if (!ioLedger.SelectAction(sbStr.ToString(), ref recLedger))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                ioLedger.close();
                ioLedger = null;
            }
        }

        /// <summary>
        /// 工事予算表画面を呼び出す
        /// </summary>
        /// <param name="nDepCode">部署コード</param>
        private void SubProcessExecuteBudget(int nDepCode, int SelConstrCode, bool bEditLock)
        {
            // Shows the budget dialog modally for the job; the finally block disposes it whether
            // or not showing it threw.
            FrmConstructionBudget frmDialog = new FrmConstructionBudget();
            try
            {
                frmDialog.EditLock = bEditLock;
                // SelConstrCode here receives the job code passed by SubProcessExecute.
                frmDialog.ConstructionCode = SelConstrCode;
                frmDialog.SubForm = true;
                frmDialog.ShowInTaskbar = true;
                DialogResult ret = frmDialog.ShowDialog();
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                frmDialog.Dispose();
                frmDialog = null;
            }
        }

        /// <summary>
        /// 工事台帳画面を呼び出す
        /// </summary>
        /// <param name="nDepCode">部署コード</param>
        private void SubProcessExecuteLedger(int nDepCode, int SelConstrCode, bool bEditLock)
        {
            // Same pattern as SubProcessExecuteBudget, for the ledger dialog.
            FrmConstructionLedger frmDialog = new FrmConstructionLedger();
            try
            {
                frmDialog.EditLock = bEditLock;
                frmDialog.ConstructionCode = SelConstrCode;
                frmDialog.SubForm = true;
                frmDialog.ShowInTaskbar = true;
                DialogResult ret = frmDialog.ShowDialog();
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                frmDialog.Dispose();
                frmDialog = null;
            }
        }
        #endregion

        #region FrmPriceOfBudget制御メソッド

        /// <summary>
        /// 工期の初期設定
        /// </summary>
        private void SetInitnumUDConstPro()
        {
            // Sets the spinner range from CommonMotions.GetPeriodYearMinMax and its value to
            // m_FirstStartPeriod when nonzero, otherwise to the current period, with the change
            // handler detached so no reload fires. A value outside the range makes NumericUpDown
            // throw; the exception is logged and the finally block still reattaches the handler.
            try
            {
                int nMin = 0;
                int nMax = 0;

                //工期設定を取得する。
                CommonMotions.GetPeriodYearMinMax(ref nMin, ref nMax);

                numUDConstPro.ValueChanged -= new EventHandler(this.numUDConstPro_ValueChanged);

                numUDConstPro.Minimum = nMin;
                numUDConstPro.Maximum = nMax;
                numUDConstPro.Value = CommonMotions.GetPeriodYear();

                if (m_FirstStartPeriod == 0)
                {
                    numUDConstPro.Value = CommonMotions.GetPeriodYear();
                }
                else
                {
                    numUDConstPro.Value = m_FirstStartPeriod;
                }

                CommonMotions.SetSerchTitle(label1, label5, numUDConstPro, label3);
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                this.numUDConstPro.ValueChanged += new EventHandler(this.numUDConstPro_ValueChanged);
            }
        }

        /// <summary>
        /// 予算明細項目を取得する。
        /// </summary>
        /// <param name="ExpList"></param>
        /// <returns></returns>
        private bool GetExpensesList(Int32 Preiod, out List<KeyValuePair<int, string>> ExpList,
                                     out List<DepartmentExpenses> DepExpList)
        {
            // Assigned first so callers get non-null lists even when the lookup throws.
            ExpList = new List<KeyValuePair<int, string>>();
            DepExpList = new List<DepartmentExpenses>();
            try
            {
                ArrayList aryList = new ArrayList();
                // Each record holds the name at [0], the rate at [1], the expense code at [2] and
                // the department code at [3].
                CommonMotions.GetExpensesList(Preiod, 0, ref aryList);
                foreach (object[] objRec in aryList)        // 部署別経費率
                {
                    DepartmentExpenses mDep = new DepartmentExpenses();
                    mDep.DepartmentCode = CommonMotions.cnvInt(objRec[3]);
                    mDep.ExpensesPeriod = Preiod;
                    mDep.NameString = CommonMotions.cnvString(objRec[0]);
                    mDep.ExpensesRaito = CommonMotions.cnvDouble(objRec[1]);
                    mDep.NameCode = CommonMotions.cnvInt(objRec[2]);
                    DepExpList.Add(mDep);
                }

                // 作業経費抜き出し
                foreach (DepartmentExpenses CurRec in DepExpList)
                {
                    // Keeps each expense code once, in first-seen order and with the name of its
                    // first record; this order fixes the expense column order and the accumulator
                    // slots.
                    if (!ExpList.Exists(x => x.Key == CurRec.NameCode))
                    {
                        ExpList.Add(new KeyValuePair<int, string>(CurRec.NameCode, CurRec.NameString));
                    }
                }

                // Gridに開拓経費科目を3列分表示させるため
                if (ExpList.Count < 3)
                {
                    // Pads with (0, "") entries up to three, e.g. one expense kind gets two blank
                    // entries, whose empty names leave those columns blank.
                    int nBis = 3 - ExpList.Count;
                    for (int ii = 0; ii < nBis; ii++)
                    {
                        ExpList.Add(new KeyValuePair<int, string>(0, string.Empty));
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        #endregion

        #endregion

        #region イベント
        #region GripView入力制限
        #endregion

        #region ドロップダウン系
        #region 工期 Changed event
        /// <summary>
        /// Rebuilds the department list and then the person list for the new period, derives the
        /// department from the person when needed, and reloads the grid; when
        /// SetPerosonToDepartment returns false the grid keeps its previous contents.
        /// </summary>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // 工事部署を再作成する
                SetcmbDepartment();
                // 担当者を再作成する
                SetcmbPersons();
                if (!SetPerosonToDepartment())
                {
                    return;
                }
                DispData();         // GridViewを表示する
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 担当部署、担当者 TextChanged
        /// <summary>
        /// Rebuilds the person list, which resets the person when the department is cleared, then
        /// reloads the grid.
        /// </summary>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetcmbPersons();
                DispData();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Selecting a person may first fill in the department; a failed lookup leaves the grid as
        /// it was.
        /// </summary>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!SetPerosonToDepartment())
                {
                    return;
                }
                DispData();         // GridViewを表示する
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion
        #endregion

        #region その他一般系
        #region dgvMain Event

        /// <summary>
        /// カレントセルの行情報から工事番号を取得し
        /// 台帳作成フォームを起動する
        /// </summary>
        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the job dialog for the double-clicked row; clicks on header cells carry a
            // negative index and are ignored.
            try
            {
                // ﾍｯﾀﾞｰの行
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                // Blank rows carry no job code and are ignored; total rows carry s_TotalCode and
                // are stopped later by the department check.
                if (CommonMotions.chkCellBlank(((DataGridViewEX)sender).CurrentRow.Cells[(int)GridColumn.ConstrCode].Value))
                {
                    return;
                }

                SubProcessExecute();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 選択したセルの合計を表示する
        /// </summary>
        private void dgvMain_MouseUp(object sender, MouseEventArgs e)
        {
            // Shows average, count and sum of the selected cells in lblCellTotal through
            // CommonDefine.s_CalculateCellFormat, with the average as {0}, the count as {1} and
            // the sum as {2}.
            try
            {
                DataGridViewEX dgvMain = (DataGridViewEX)sender;
                // Cleared first so the label stays empty when the checks below return early.
                lblCellTotal.Text = string.Empty;
                double nCalc = 0;
                int nCount = 0;
                int nNumCount = 0;
                foreach (DataGridViewCell record in dgvMain.SelectedCells)
                {
                    if (!CommonMotions.chkObjectIsNull(dgvMain.Rows[record.RowIndex].Cells[record.ColumnIndex])
                        && !CommonMotions.chkCellBlank(dgvMain.Rows[record.RowIndex].Cells[record.ColumnIndex].Value))
                    {
                        // Every non-blank cell counts, text included, but only numeric cells add
                        // to the divisor of the average.
                        nCount++;
                        nCalc += CommonMotions.cnvDouble(dgvMain.Rows[record.RowIndex].Cells[record.ColumnIndex].Value);
                        if (CommonMotions.chkNumeric(dgvMain.Rows[record.RowIndex].Cells[record.ColumnIndex].Value))
                        {
                            nNumCount++;
                        }
                    }
                }
                // Nothing is shown for a single cell, a zero sum or a selection without numeric
                // cells.
                if (nCount <= 1 || nCalc == 0 || nNumCount == 0)
                {
                    return;
                }

                string Sum = CommonMotions.cnvTruncate(nCalc).ToString("#,#");
                // A fractional sum is shown with two decimals, e.g. 12.5 as "12.50"; a whole sum
                // such as 400 uses "#,#" and shows "400".
                if (nCalc - Math.Floor(nCalc) != 0)
                {
                    Sum = nCalc.ToString("#,#.00");
                }
                // The average divides by the numeric cell count, e.g. three numeric cells summing
                // to 400 plus one text cell give a count of 4 and 400 / 3 passed to cnvTruncate.
                string DspText = string.Format(CommonDefine.s_CalculateCellFormat
                                         , CommonMotions.cnvTruncate(nCalc / nNumCount).ToString("#,#")
                                         , nCount.ToString("#,#")
                                         , Sum);
                lblCellTotal.Text = DspText;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion
        #region FrmPriceOfBudget Event
        /// <summary>
        /// 終了
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Records that the form was closed through the end button before closing it.
            m_EndButton = DialogResult.None;
            this.Close();
        }

        private void FrmCostStructureDiag_Load(object sender, EventArgs e)
        {
            // Limits the maximized bounds to the form's current position and size.
            this.MaximizedBounds = new System.Drawing.Rectangle(this.Left, this.Top, this.Width, this.Height);
            // The period is set first because the department and person lists read it. Expense
            // columns are built here from this period's ExpList, and DispData builds ExpList
            // and the columns again on every reload and indexes the columns by its positions.
            SetInitnumUDConstPro();      // 工期初期設定
            SetcmbDepartment();         // 工事部署の初期設定
            SetcmbPersons();    // 工事担当者の初期設定

            List<KeyValuePair<int, string>> ExpList;
            List<DepartmentExpenses> DepExpList;
            GetExpensesList((int)numUDConstPro.Value, out ExpList, out DepExpList);
            CreateExpensesColumn(ExpList);
            DispData();      // データをセットする  
            // Subscribes numUDConstPro_ValueChanged through SetControlEvent after the first grid
            // fill.
            SetControlEvent();
        }

        /// <summary>
        /// 詳細情報表示に変更
        /// </summary>
        private void dgvMain_SelectionChanged(object sender, EventArgs e)
        {
            // Restores the previous row's normal colors, then records the current row index and
            // highlights it.
            DataGridViewEX dgvMain = this.dgvMain;
            // -1 means no row has been highlighted yet.
            if (-1 != m_BeforeGridRow)      // 入力済データ行
            {
                DefaultRowChangeColor(m_BeforeGridRow);
            }
            m_BeforeGridRow = dgvMain.CurrentRow.Index;
            SelectRowChangeColor(m_BeforeGridRow);
        }

        /// <summary>
        /// 行選択バック色設定
        /// カレント行以外の行の色を通常に変更する
        /// </summary>
        /// <param name="CurrentRow"></param>
        private void DefaultRowChangeColor(int CurrentRow)
        {
            // Restores a row's unselected colors: white, the alternating style color on odd
            // indices (e.g. row 3), or the total colors for rows carrying s_TotalCode.
            try
            {
                DataGridViewEX dgvMain = this.dgvMain;
                DataGridViewRow CurRow = dgvMain.Rows[CurrentRow];
                Color BackColor = Color.White;
                Color ForeColor = Color.Black;

                // 縞々
                if (CurrentRow % 2 > 0)
                {
                    BackColor = dgvMain.AlternatingRowsDefaultCellStyle.BackColor;
                    ForeColor = dgvMain.AlternatingRowsDefaultCellStyle.ForeColor;
                }

                // 合計行
                if (CommonMotions.cnvInt(CurRow.Cells[(int)GridColumn.ConstrCode].Value) == s_TotalCode)
                {
                    BackColor = s_RowTotalBackColor;
                    ForeColor = s_RowTotalForeColor;
                }

                for (int ii = 0; ii < dgvMain.Columns.Count; ii++)
                {
                    CurRow.Cells[ii].Style.BackColor = BackColor;
                    CurRow.Cells[ii].Style.ForeColor = ForeColor;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
        }

        /// <summary>
        /// ヘルプ画面表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window may be open at a time.
                if (helpfrm != null)
                {
                    // ヘルプ画面表示中であれば戻る
                    return;
                }
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(this.FrmHelp_FormClosed);

                // Selects the help content FrmHelp shows.
                helpfrm.ProcessNo = (int)CommonDefine.PreserveKey.ConstructionCostBoasting;
                // Shown modeless and owned by this form, so the grid stays usable while help is
                // open.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Releases the help window and clears the reference so the next click opens a new
                // one; Activate returns focus to this form.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                this.Activate();            // カーソル戻す
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion
        #endregion
        #endregion

    }
}
