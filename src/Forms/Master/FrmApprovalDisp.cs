/*
 * Shows the approval routes of every department whose DeleteFlg is OFF in a grid: one heading row
 * per department, then one row per approval code, with that code's approvers spread across extra
 * columns to the right. On load, InitDispGrid reads the department/approval/person join and the
 * largest approver count, widens the grid with CreateColumn, fills rows with CreateDispArray and
 * paints the heading rows. It then pads blank rows and restores the scroll position and selection
 * kept in ClsExcute.ProcControlPara. Double-clicking a row saves that position and passes the
 * approval and department codes to process 119 before closing. The copy button opens
 * FrmAppRouteCopy and reloads unless cancelled, and any other close calls ClsExcute.BackProcess.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Drawing;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Common;
using System.Linq;
using System.Collections.Generic;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.Master
{
    public partial class FrmApprovalDisp : Form
    {
        #region 内部変数
        /// <summary>
        /// Log4net初期化
        /// </summary>
        private static log4net.ILog logger = log4net.LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Set by EntryDisp just before it closes the form, so FormClosing skips
		/// ClsExcute.BackProcess after NextProcess has already moved on to the edit process.
		/// </summary>
		private bool m_CloseingProcessOff = false;
        /// <summary>
        /// Shared by the legend label and every approver cell whose authority value is 1, so both
        /// always show the same colour.
        /// </summary>
        private static Color s_LastApproval = Color.LightSalmon;

        #region オーダー用　ミスがありました、変化点が１行見るだけでは見えないので分けます
        /// <summary>
        /// 承認コード（ClsExcute.AppovalListのキー）
        /// </summary>
        private enum Enum_ApprovalCode
        {
            SplitationQuotation = 1,        // 積算見積書承認
            SplitationBudget = 2,           // 積算予算書承認
            ConstructionBudget = 3,         // 工事予算書承認
            ExportOrder = 4,                // 注文書承認
            BillofRequest = 5,              // 請求承認
            BillofRequestCancel = 25,       // 請求取消
            LaborPayment = 11,              // 手間支払承認
            CoopCompanyPayment = 12,        // 業者支払承認
        }
        /// <summary>
        /// Used when ProductDefine.ProductType is 1; only three approval codes get rows.
        /// </summary>
        private static Dictionary<int, string> AppList_ProductsModelType1 = new Dictionary<int, string>
        {
            { (int)Enum_ApprovalCode.SplitationQuotation, "積算見積書承認"} ,
            { (int)Enum_ApprovalCode.ConstructionBudget, "工事予算書承認"} ,
            { (int)Enum_ApprovalCode.BillofRequest, "請求承認"} ,
        };
        /// <summary>
        /// Used for ProductType 2 and 3. BillofRequestCancel (25) comes before LaborPayment (11),
        /// so row order follows this listing, not the numeric codes.
        /// </summary>
        private static Dictionary<int, string> AppList_ProductsModelType2 = new Dictionary<int, string>
        {
            { (int)Enum_ApprovalCode.SplitationQuotation, "積算見積書承認"}
            ,{(int)Enum_ApprovalCode.SplitationBudget, "積算予算書承認"}
            ,{(int)Enum_ApprovalCode.ConstructionBudget, "工事予算書承認"}
            ,{(int)Enum_ApprovalCode.ExportOrder, "注文書承認"}
            ,{(int)Enum_ApprovalCode.BillofRequest, "請求承認"}
            ,{(int)Enum_ApprovalCode.BillofRequestCancel, "請求取消"}
            ,{(int)Enum_ApprovalCode.LaborPayment, "手間支払承認"}
            ,{(int)Enum_ApprovalCode.CoopCompanyPayment, "業者支払承認"}
        };
        /// <summary>
        /// Used for ProductType 4; it holds the same eight entries as AppList_ProductsModelType2.
        /// </summary>
        private static Dictionary<int, string> AppList_ProductsModelType3 = new Dictionary<int, string>
        {
            { (int)Enum_ApprovalCode.SplitationQuotation, "積算見積書承認"}
            ,{(int)Enum_ApprovalCode.SplitationBudget, "積算予算書承認"}
            ,{(int)Enum_ApprovalCode.ConstructionBudget, "工事予算書承認"}
            ,{(int)Enum_ApprovalCode.ExportOrder, "注文書承認"}
            ,{(int)Enum_ApprovalCode.BillofRequest, "請求承認"}
            ,{(int)Enum_ApprovalCode.BillofRequestCancel, "請求取消"}
            ,{(int)Enum_ApprovalCode.LaborPayment, "手間支払承認"}
            ,{(int)Enum_ApprovalCode.CoopCompanyPayment, "業者支払承認"}
        };

        #endregion

        /// <summary>
        /// 画面制御設定
        /// </summary>
        public bool EditLock { get { return m_EditLock; } set { m_EditLock = value; } }
        private bool m_EditLock = false;

        /// <summary>
        /// Indexes of the four designer columns: Column1, Column4 (hidden), Column2 (hidden) and
        /// Column3. Its member count, 4, is also the index of the first approver column.
        /// </summary>
        enum GridColumn { No = 0, DepartmentCode, ApprovalCode, ApprovalName };
        /// <summary>
        /// ヘルプIFメインフォーム
        /// </summary>
        private FrmHelp helpfrm = null;
        #endregion

        /// <summary>
        /// コンストラクター
        /// </summary>
        public FrmApprovalDisp()
        {
            // Only builds the designer controls; the grid is filled later by the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// デストラクター
        /// </summary>
        ~FrmApprovalDisp()
        {
            // Forces a collection when the finalizer runs; any exception is logged and not
            // rethrown.
            try
            {
                System.GC.Collect();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// 初期表示処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmApprovalDisp_Load(object sender, EventArgs e)
        {
            // The return value of InitDispGrid is ignored; a failed read leaves the grid without
            // data rows, but it is still padded.
            InitDispGrid();
        }

		private void FrmApprovalDisp_FormClosing(object sender, FormClosingEventArgs e)
		{
			// True only after EntryDisp, which has already started the next process, so stepping
			// back here would undo that.
			if (m_CloseingProcessOff)
			{
				return;
			}

			// Normal close path (the end button or the window's close box): returns control to the
			// previous process.
			ClsExcute.BackProcess();
		}

		#region イベント処理 -------------------------------------------------------------

		/// <summary>
		/// 戻るボタン押下処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEnd_Click(object sender, EventArgs e)
        {
            //
            // 前の処理に戻る
            //   終了には行かない
            //
            Close();
        }
        #endregion

        #region グリッド処理
        /// <summary>
        /// グリッドセルダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProcess_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Rejects the column header row (-1), so only data rows open the edit screen.
            if (e.RowIndex < 0)
                return;
            // Rejects clicks on the row header column (-1).
            if (e.ColumnIndex < 0)
                return;

            // EntryDisp reads the current row, which the double-click has already selected.
            EntryDisp();
        }
        #endregion

        private void btnLineCopy_Click(object sender, EventArgs e)
        {
            // CopyDisp uses the grid's current row to pick the route to copy.
            CopyDisp();
        }

        /// <summary>
        /// ヘルプボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Allows only one help window at a time; FrmHelp_FormClosed clears the field so
                // the next click can open another.
                if (helpfrm != null)
                    return;

                this.helpfrm = new FrmHelp();
                this.helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                // Help topic number for this screen.
                this.helpfrm.ProcessNo = 112;
                // Modeless and owned by this form, so the grid stays usable while help is open.
                this.helpfrm.Show(this);
            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                // Throws away a half-built help form so the next click can try again.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプ画面閉じた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Runs for the help form opened in btnHelp_Click; nulling the field re-enables the
                // help button.
                this.helpfrm.Dispose();
                this.helpfrm = null;

                System.GC.Collect();
                // Returns focus to this form after the help window goes away.
                Activate();
            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        #region 表示時の処理 -------------------------------------------------------------

        /// <summary>
        /// グリッドの初期表示
        /// </summary>
        /// <returns></returns>
        private bool InitDispGrid()
        {
            // Alias for the grid; the finally block also uses it to pad rows and restore the
            // position.
            DataGridViewEX baseGrid = dgvProcess;
            IOMApproval ioApprovalMaster = new IOMApproval();

            try
            {
                //最終承認者色表示の処理を追加
                lblLastAppColor.BackColor = s_LastApproval;

                // Clears only rows; approver columns added by an earlier call stay, and
                // CreateColumn adds just the extra ones needed.
                baseGrid.Rows.Clear();

                StringBuilder strWhere = new StringBuilder();
                strWhere.Append("Select");
                strWhere.Append(" A.DepartmentCode,");
                strWhere.Append(" A.DepartmentString,");
                strWhere.Append(" A.DisplayOrder,");
                strWhere.Append(" B.ApprovalCode,");
                // Empty placeholder so each row's indexes line up with DispRecCol (index 4 is
                // ApprovalName).
                strWhere.Append(" '',");
                strWhere.Append(" B.ApprovalPerson,");
                strWhere.Append(" B.ApprovalAuthority,");
                strWhere.Append(" B.DisplayOrder,");
                strWhere.Append(" C.PersonCode,");
                strWhere.Append(" C.PersonName");
                strWhere.Append(" From");
                strWhere.Append(" departmentmaster AS A");
                // Left joins keep departments without approval entries and approvers without a
                // matching person record.
                strWhere.Append(" Left Join approvalmaster AS B");
                strWhere.Append(" ON B.DepartmentCode = A.DepartmentCode");
                strWhere.Append(" Left Join personinchargemaster AS C");
                strWhere.Append(" ON C.PersonCode= B.ApprovalPerson");
                strWhere.Append(" Order by");
                strWhere.Append(" A.DisplayOrder,");
                strWhere.Append(" B.ApprovalCode,");
                // Approvers within one department and code come out in descending DisplayOrder,
                // which becomes their left-to-right column order.
                strWhere.Append(" B.DisplayOrder desc");

                ArrayList readList = new ArrayList();
                // Each element of readList is an object[] in the select-list order.
                if (false == ioApprovalMaster.ExecuteReader(strWhere.ToString(), ref readList, true))
                {
                    return false;
                }

                strWhere.Clear();
                // Counts approvers per department and approval code; sorting descending puts the
                // largest group first.
                strWhere.Append("Select count(*) As countA From approvalmaster Group by DepartmentCode, ApprovalCode Order by countA desc");
                ArrayList countList = new ArrayList();
                if (false == ioApprovalMaster.ExecuteReader(strWhere.ToString(), ref countList, true))
                {
                    return false;
                }

                object[] objCntItem = null;

                // With no rows in approvalmaster, objCntItem stays null and the default width is
                // kept.
                if (countList.Count > 0)
                {
                    objCntItem = (object[])countList[0];
                }
                // At least six approver columns are always shown.
                int ColumnCnt = 6;

                // Example: if one department/code pair has 9 approvers, ColumnCnt becomes 9; with
                // 4 it stays 6.
                if (countList.Count > 0 && CommonMotions.cnvInt(objCntItem[0]) > ColumnCnt)
                {
                    ColumnCnt = CommonMotions.cnvInt(objCntItem[0]);
                }

                CreateColumn(ColumnCnt);

                // Passes the full join result; CreateDispArray picks the rows for each department
                // and code.
                CreateDispArray(readList);

                // Runs before the finally block pads rows, so the blank padding rows keep their
                // default colours.
                GridDepTitileColor();

                baseGrid.ClearSelection();

                return true;
            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return false;
            }
            finally
            {
                // The finally block runs on every exit, including the early false returns, so
                // padding and position restore always happen.
                ioApprovalMaster.close();
                ioApprovalMaster = null;

                // If the constant were 40 and 25 rows were filled, 15 blank rows would be added;
                // nothing is added when the grid already has that many or more.
                int addLine = CommonDefine.s_MaxInitLineCountMastamente - baseGrid.Rows.Count;
                if (addLine > 0)
                {
                    baseGrid.Rows.Add(addLine);
                }
                //保存しておいた表示位置を戻す
                int nowPoint = ClsExcute.GetNowProcessPoint();
                // Slot 0 holds the first visible row saved by EntryDisp or CopyDisp before leaving
                // or reloading.
                if (ClsExcute.ProcControlPara[nowPoint].IntSaveParameter.Count > 0)
                {
                    int scrolledRow = ClsExcute.ProcControlPara[nowPoint].IntSaveParameter[0];
                    baseGrid.FirstDisplayedScrollingRowIndex = scrolledRow;
                }
                // Slot 1 holds the row that was current; it is selected again and made current at
                // its No cell.
                if (ClsExcute.ProcControlPara[nowPoint].IntSaveParameter.Count > 1)
                {
                    int selectRow = ClsExcute.ProcControlPara[nowPoint].IntSaveParameter[1];
                    baseGrid.Rows[selectRow].Selected = true;
                    baseGrid.CurrentCell = baseGrid.Rows[selectRow].Cells[(int)GridColumn.No];
                }
            }

        }

        /// <summary>
        /// 配列に取り込んだデータをグリッドに表示
        /// </summary>
        /// <param name="ReadList"></param>
        private void CreateDispArray(ArrayList ReadList)
        {
			// Reads the department list separately so only departments with DeleteFlg OFF get
			// heading rows, in their DisplayOrder.
			IOMDepartment DepartmentMaster = new IOMDepartment();
            try
            {
                DataGridViewEX baseGrid = dgvProcess;

                StringBuilder strWhere = new StringBuilder();
                strWhere.AppendFormat(" Where DeleteFlg = {0}", (int)CommonDefine.DeleteFlg.OFF);
                strWhere.Append(" Order by DisplayOrder");

                List<DataModel.DepartmentMaster> readList = new List<DataModel.DepartmentMaster>();
				if (false == DepartmentMaster.SelectAction(strWhere.ToString(), ref readList, true))
				{
					return;
				}

                // Restarts at 1 for each department and rises once per approval code, even for
                // codes without approvers.
                int Cnt = 0;                //承認名称番号
                DataGridViewRow CurRow = null;

                // A null list makes the foreach below throw after the first heading row; the catch
                // logs it and the grid keeps only that row.
                Dictionary<int, string> AppList = GetDispList();

                foreach (var DepRec in readList)
                {
                    // Department heading row: the No and ApprovalCode cells are empty strings,
                    // which GridDepTitileColor relies on.
                    int GridCntRow = baseGrid.Rows.Add(1);
                    CurRow = baseGrid.Rows[GridCntRow];

                    CurRow.Cells[(int)GridColumn.No].Value = string.Empty;
                    CurRow.Cells[(int)GridColumn.DepartmentCode].Value = DepRec.DepartmentCode;
                    CurRow.Cells[(int)GridColumn.ApprovalCode].Value = string.Empty;
                    // The full-width space indents the department name in the name column.
                    CurRow.Cells[(int)GridColumn.ApprovalName].Value = string.Format("　{0}", DepRec.DepartmentString);

                    Cnt = 1;
                    var dispNo = ClsExcute.AppovalList.First(x => x.Value.Equals("議事録承認")).Key;
                    foreach (KeyValuePair<int, string> AppList1 in AppList)
                    {
                        // Matches item[0] (department code) and item[3] (approval code). ToArray
                        // runs the query once, and the later Count() reads that array.
                        var queryObj = from item in ReadList.Cast<Object[]>()
                                       where (
                                           ((int)DepRec.DepartmentCode == CommonMotions.cnvInt(item[0])) && //部署コード
                                           (AppList1.Key == CommonMotions.cnvInt(item[3]))                  //承認コード
                                       )
                                       orderby CommonMotions.cnvInt(item[3]), CommonMotions.cnvInt(item[7]) descending
                                       select item;
                    //巻き戻しつなげ
                    var query = queryObj.ToArray();
                    // Stays -1 until the first match, so one row is added only when the code has
                    // at least one approver.
                    int gridRowNo = -1;
                    // Starts at 4, the first approver column, and moves one column right for each
                    // approver.
                    int gridCellCnt= Enum.GetNames(typeof(GridColumn)).Length;
                    foreach (Object[] CurRec in query)
                    {
                        //最初だけ行を足して基本項目をセット
                        if (gridRowNo < 0)
                        {
                            gridRowNo = baseGrid.Rows.Add(1);
                            CurRow = baseGrid.Rows[gridRowNo];
                                                
                            CurRow.Cells[(int)GridColumn.No].Value = Cnt;
                            CurRow.Cells[(int)GridColumn.DepartmentCode].Value = CommonMotions.cnvInt(CurRec[0]);
                            CurRow.Cells[(int)GridColumn.ApprovalCode].Value = AppList1.Key;
                            CurRow.Cells[(int)GridColumn.ApprovalName].Value = AppList1.Value;
                            // item[9] is PersonName; for example, three approvers with
                            // DisplayOrder 3, 2 and 1 land in columns 4, 5 and 6 of this one row.
                            CurRow.Cells[gridCellCnt].Value = CommonMotions.cnvString(CurRec[9]);

                            
                        }
                        //２回目以降は基本項目をスキップして、承認者列から右へ
                        else
                        {
                            // CurRow still points at the row added for the first approver of this
                            // code.
                            CurRow.Cells[gridCellCnt].Value = CommonMotions.cnvString(CurRec[9]);
                        }
                        //承認者列の背景色を設定
                        SetAuthorityColor(CurRow.Cells[gridCellCnt], CurRec);
                        // CreateColumn sized the grid from the largest group count, so each
                        // approver has a column.
                        gridCellCnt++;   //セルを右へ
                    }

                    // Codes without approvers still get a row, so every code in AppList appears
                    // under every listed department.
                    if (query.Count() == 0)
                    {
                        // Values fill cells in column order: No, department code, approval code,
                        // name.
                        baseGrid.Rows.Add(new object[] { Cnt, DepRec.DepartmentCode, AppList1.Key, AppList1.Value });
                    }

                    Cnt++;
                    }
                }

                return;
            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return;
            }
            finally
            {
                DepartmentMaster.close();
                DepartmentMaster = null;
            }
        }

        private Dictionary<int, string> GetDispList()
        {
            try
            {
                // Picks the set of approval codes to list from the product type.
                int refProductType = ProductDefine.ProductType;
                switch (refProductType)
                {
                    case 0:
                        // Type 0 lists every entry in ClsExcute.AppovalList.
                        return ClsExcute.AppovalList;
                    case 1:
                        return AppList_ProductsModelType1;
                    case 2:
                        return AppList_ProductsModelType2;
                    case 3:
                        return AppList_ProductsModelType2;
                    case 4:
                        return AppList_ProductsModelType3;
                    default:
                        // Unknown product types give null.
                        return null;
                }

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return null;
            }
        }

        //承認者列の背景色をセットする。
        //最終承認者列：薄いオレンジ色
        private void SetAuthorityColor(DataGridViewCell CurCell, object[] objCurRec)
        {
            try
            {
                // Only an ApprovalAuthority (item[6]) of 1 is coloured; other cells keep their
                // default style.
                if (1 != CommonMotions.cnvInt(objCurRec[6]))
                    return;

                CurCell.Style.BackColor = s_LastApproval;
            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// 承認コードの無い部署行にカラーを設定
        /// </summary>
        private void GridDepTitileColor()
        {
            try
            {
                DataGridViewEX baseGrid = dgvProcess;

                foreach (DataGridViewRow curRow in baseGrid.Rows)
                {
                    // DispRecCol.DepDispOrder is 2, the same index as GridColumn.ApprovalCode, so
                    // this tests each row's approval code cell.
                    if (CommonMotions.cnvInt(curRow.Cells[(int)DispRecCol.DepDispOrder].Value) == 0)
                    {
                        for (int cnt = 0; cnt < baseGrid.ColumnCount; cnt++)
                        {
                            // Paints every column, including the hidden ones and the approver
                            // columns, so the heading spans the whole row.
                            curRow.Cells[cnt].Style.BackColor = Color.Black;
                            curRow.Cells[cnt].Style.ForeColor = Color.White;
                        }
                        // Heading rows cannot be edited.
                        curRow.ReadOnly = true;
                    }
                }
            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        private void CreateColumn(int NewCnt)
        {
            try
            {
                DataGridViewEX baseGrid = dgvProcess;
                // Approver columns start after these four fixed columns.
                int FixedColumnCnt = Enum.GetNames(typeof(GridColumn)).Length; //固定列部分のカラム数
                {
                    //2回目以降は番号でスタート
                    int startIndex = 1;
                    // Only true when approver columns exist from an earlier load, such as the
                    // reload after a copy.
                    if (FixedColumnCnt < baseGrid.ColumnCount)
                    {
                        // Takes the number from the last header, e.g. "承認者6" gives 6, so numbering
                        // continues at 7.
                        startIndex = CommonMotions.cnvInt(baseGrid.Columns[baseGrid.ColumnCount - 1].HeaderText.Replace("承認者", "")) + 1;
                    }

                    //追加の現在のカラム数と、承認者数の差分を追加する。
                    int CreateCnt = NewCnt - (baseGrid.ColumnCount - FixedColumnCnt);
                    for (int i = 0; i < CreateCnt; i++)
                    {
                        var clmnText = new DataGridViewTextBoxColumn();
                        var dgvCellStyle = new DataGridViewCellStyle();
                        dgvCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvCellStyle.ForeColor = Color.Black;
                        clmnText.DefaultCellStyle = dgvCellStyle;
                        clmnText.Frozen = false;                                //スクロールバー連動
                        // Column names must be unique in the grid, so the running number is
                        // appended.
                        clmnText.Name = "ApprovalPerson" + startIndex;          //なんでも一意
                        clmnText.HeaderText = "承認者" + startIndex;            //セルのヘッダーテキスト
                        clmnText.HeaderCell.Style.Font = 
                            new Font("ＭＳ 明朝", 9.5f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
                        clmnText.Resizable = DataGridViewTriState.True;         //列ヘッダーのサイズ変更の可否
                        clmnText.ReadOnly = true;                               //読み取り専用 
                        clmnText.SortMode = DataGridViewColumnSortMode.NotSortable;     //表示順序の変更ができない。
                        clmnText.Width = 100;
                        startIndex++;
                        baseGrid.Columns.Add(clmnText);
                    }
                }
            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }

        /// <summary>
        /// Positions of the fields in each object[] returned by InitDispGrid's first query,
        /// including the empty placeholder at ApprovalName.
        /// </summary>
        private enum DispRecCol
        {
            DepartmentCode = 0          //部署コード
            ,
            DepartmentString            //部署名称
            ,
            DepDispOrder                //表示順序
            ,
            ApprovalCode                //承認コード
            ,
            ApprovalName                //承認名称
            ,
            ApprovalPerson              //承認者名称
            ,
            ApprovalAuthority           //承認者権限
            ,
            AppDispOrder                //表示順序
            ,
            PersonCode                  //担当コード
            ,
            PersonName                  //承認者名
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        private void EntryDisp()
        {
            try
            {
                DataGridViewEX baseGrid = dgvProcess;
				// The current row decides which approval code and department the edit screen gets.
				DataGridViewRow CurRow = baseGrid.CurrentRow;

                // Position and selection are saved against this screen's process point so
                // InitDispGrid can restore them on return.
                int nowPoint = ClsExcute.GetNowProcessPoint();
                //保存しておいた画面情報をクリア
                ClsExcute.ClearSaveParameter(nowPoint);

                //保存:スクロールしていたら戻した時に困る
                ClsExcute.ProcControlPara[nowPoint].IntSaveParameter.Add(baseGrid.FirstDisplayedScrollingRowIndex);
                // Saved in slot 1, after the scroll row in slot 0, the order InitDispGrid reads
                // them.
                ClsExcute.ProcControlPara[nowPoint].IntSaveParameter.Add(baseGrid.CurrentRow.Index);

				// The returned point belongs to the new process; the codes below are its inputs,
				// not saved state for this screen.
				nowPoint = ClsExcute.NextProcess(119);
				int appNo = CommonMotions.cnvInt(CurRow.Cells[(int)GridColumn.ApprovalCode].Value);
				int depCode = CommonMotions.cnvInt(CurRow.Cells[(int)GridColumn.DepartmentCode].Value);
				// Approval code first, then department code.
				ClsExcute.ProcControlPara[nowPoint].IntExecParameter.Add((int)appNo);
				ClsExcute.ProcControlPara[nowPoint].IntExecParameter.Add((int)depCode);

            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
            finally
            {
                // Runs even if saving or NextProcess throws, so this form always closes without
                // calling BackProcess.
                m_CloseingProcessOff = true;
                Close();
            }
        }

        private void CopyDisp()
        {
            FrmAppRouteCopy frmAppCopy = new FrmAppRouteCopy();

            try
            {
                DataGridViewEX baseGrid = dgvProcess;
                DataGridViewRow CurRow = baseGrid.CurrentRow;

                // Literal indexes 2 and 1 are GridColumn.ApprovalCode and
                // GridColumn.DepartmentCode.
                int AppNo = CommonMotions.cnvInt(CurRow.Cells[2].Value);
                int DepCd = CommonMotions.cnvInt(CurRow.Cells[1].Value);

                frmAppCopy.DepartmentCode = DepCd;
                frmAppCopy.ApprovalNo = AppNo;

                // Saved before the dialog opens so the reload below can restore the same view.
                int nowPoint = ClsExcute.GetNowProcessPoint();
                //保存しておいた画面情報をクリア
                ClsExcute.ClearSaveParameter(nowPoint);

                //保存:スクロールしていたら戻した時に困る
                ClsExcute.ProcControlPara[nowPoint].IntSaveParameter.Add(baseGrid.FirstDisplayedScrollingRowIndex);
                ClsExcute.ProcControlPara[nowPoint].IntSaveParameter.Add(baseGrid.CurrentRow.Index);

                // Cancel leaves the grid as it is; any other result reloads it.
                if (frmAppCopy.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                // Reloads all data, adds approver columns if the copy made a longer route, and
                // restores the saved position.
                InitDispGrid();
                return;
            }
            catch (System.Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
                return;
            }
            finally
            {
                // The dialog is disposed on every path, including cancel and errors.
                frmAppCopy.Dispose();
                frmAppCopy = null;
            }
        }
        #endregion
	}
}
