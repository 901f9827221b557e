/*
 * Shows the sub-items for one item code in a grid, lets the user tick some, and hands the ticked
 * ones back to the caller. The caller sets ConstructionTypeCode, ComponentCode and ItemCode before
 * showing the form. Load then runs InitDataLoad and SpefciCationListDisplay, which fill m_csList
 * either through a price-joined query (GetPriceData) or straight from the sub-item master. One
 * grid row is written per entry, then read-only blank rows pad the grid. The check-all box,
 * double-click and up/down buttons work on the grid, and BlanckRowCheck tells real rows from
 * padding by the name cell. On select, ticked rows are matched back to m_csList by spec key into
 * ConstructionSpec, and EndButton reports which button closed the form.
 */
namespace ProcessManagement.Forms.SubForms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using log4net;
    using ProcessManagement.Common;
    using ProcessManagement.DataModel;
    using ProcessManagement.DB.IOAccess;

    /// <summary>
    /// 小項目(明細No)選択ダイアログ
    /// </summary>
    public partial class FrmConstructionSpecDiag : Form
    {
        #region クラス定数の宣言
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 機能：
        ///   マスタDataGridViewコラムのインデックス設定
        /// </summary>
        private enum DispGridColumn
        {
            /// <summary>表示順序</summary>
            DisplayOrder = 0,

            /// <summary>小項目名キー</summary>
            SpecKey = 1,

            /// <summary>名称</summary>
            NameString = 2,

            /// <summary>
            /// チェック
            /// </summary>
            sCheck = 3
        }
        #endregion
        #region クラス内変数の宣言
        /// <summary>工種キー</summary>
        private int m_ConstructionTypeCode;
        /// <summary>構成コード</summary>
        private int m_ComponentCode;
        /// <summary>明細No</summary>
        private int m_ItemCode;

        /// <summary>
        /// Filled by btnSelect_Click with the ticked m_csList entries in grid row order and exposed
        /// through ConstructionSpec; cleared on every reload and every select.
        /// </summary>
        private List<ConstructionSpecMaster> m_SpecCollection;
        /// <summary>
        /// Exposed read/write by UnitPriceArray; within this class it is only ever cleared, in
        /// SpefciCationListDisplay and btnSelect_Click.
        /// </summary>
        private List<double> m_UnitPriceArray;

        /// <summary>
        /// Only stored for the ItemName property; starts as an empty string.
        /// </summary>
        private string m_ItemName;

        /// <summary>ボタンタイプ</summary>
        private DialogResult m_EndButton;

        /// <summary>
        /// Holds the sub-items in the order they were added to the grid. btnSelect_Click looks
        /// entries up by the spec key shown in each grid row.
        /// </summary>
        private List<ConstructionSpecMaster> m_csList;
        /// <summary>
        /// Cleared together with m_csList whenever the list is reloaded.
        /// </summary>
        private List<double> m_csPriceList;
        #endregion

        #region システム定数の宣言　構造体
        #endregion

        #region 画面の基本処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConstructionSpecDiag()
        {
            this.InitializeComponent();
            // The lists start non-null, so the ConstructionSpec getter returns an empty list
            // rather than null even if the dialog closes before anything is loaded.
            this.m_SpecCollection = new List<ConstructionSpecMaster>();
            this.m_UnitPriceArray = new List<double>();
            this.m_ItemName = string.Empty;
            this.m_csList = new List<ConstructionSpecMaster>();
            this.m_csPriceList = new List<double>();
        }
        #endregion

        #region 自クラスのコントロールイベント
        /// <summary>
        /// 機能：
        ///   ロード時
        ///  <para>作成情報：2012/03/19</para>
        ///  <para>更新情報：</para>
        /// </summary>
        /// <param name="sender">object：イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void FrmCostStructureDiag_Load(object sender, System.EventArgs e)
        {
            // InitDataLoad reads ItemCode, ComponentCode and ConstructionTypeCode, so the caller
            // must set these properties before the form is shown.
            this.InitDataLoad();

            // 画面最大化制御用
            this.MaximizedBounds = new System.Drawing.Rectangle(this.Left, this.Top, this.Width, this.Height);
        }

        /// <summary>
        /// 機能：
        ///   キャンセルボタンクリック時のイベント
        /// <para>作成情報：2012/01/24</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="sender">object：イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // EndButton reports Cancel after this button; m_SpecCollection is not filled, and
            // after Load it is empty.
            this.m_EndButton = DialogResult.Cancel;
            this.Close();  // ダイアログを閉じる
        }

        /// <summary>
        /// 機能：
        ///   終了ボタンクリック時のイベント
        /// <para>作成情報：2012/01/24</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="sender">object：イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Reports No, distinct from the Cancel set by btnCancel_Click, and likewise leaves
            // m_SpecCollection unfilled.
            this.m_EndButton = DialogResult.No;
            this.Close();  // ダイアログを閉じる
        }

        /// <summary>
        /// 機能：
        ///   選択ボタンクリック時のイベント
        /// <para>作成情報：2012/01/24</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="sender">object：イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Earlier results are dropped so the list is rebuilt from the check states as they are
            // now.
            this.m_SpecCollection.Clear();
            this.m_UnitPriceArray.Clear();

            // lc counts every grid row, padding rows included. Entries of m_csList are found by
            // the row's spec key, and BlanckRowCheck skips padding rows before the lookup.
            int lc = 0;
            foreach (DataGridViewRow row in this.dgvMaster.Rows)
            {
                // Padding rows have an empty name and are skipped, so their check cells are never
                // read.
                if (this.BlanckRowCheck(row))
                {
                    // The cell value is unboxed straight to bool; real rows are added with false,
                    // and the check-all box and double-click write booleans.
                    if ((bool)row.Cells[(int)DispGridColumn.sCheck].Value == true)
                    {
                        // Find returns the first m_csList entry whose SpecCode string equals the
                        // row's hidden key cell, so the result follows grid order, which the
                        // up/down buttons may have changed, not query order. Example: rows keyed 3
                        // then 1, both ticked, give [entry 3, entry 1].
                        this.m_SpecCollection.Add(this.m_csList.Find(x => CommonMotions.cnvString(x.SpecCode) == CommonMotions.cnvString(row.Cells[(int)DispGridColumn.SpecKey].Value)));
                    }
                }

                lc += 1;
            }

            // OK is set only here; if the window is closed any other way than the three buttons,
            // m_EndButton keeps its default, DialogResult.None.
            this.m_EndButton = DialogResult.OK;
            this.Close();  // ダイアログを閉じる
        }
        
        /// <summary>
        /// 機能：
        ///   ダブルクリック
        /// <para>作成情報：2012/01/24</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="sender">object：イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 高さを0に設定している行は何もしない
            if (!this.BlanckRowCheck(this.dgvMaster.CurrentRow)) return;

            // 行ヘッダーの場合は何もしない
            if (e.RowIndex < 0) return;

            // チェック列の場合は何もしない
            if (e.ColumnIndex == (int)DispGridColumn.sCheck) return;

            // チェック編集不可セルは何もしない
            if (this.dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].ReadOnly) return;

            // 既存の値を切り替える(反転させる)
            this.dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].Value = !(bool)this.dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].Value;
        }

        /// <summary>
        /// 機能：
        ///   全選択チェックボックス チェック状態が変更されたとき
        /// <para>作成情報：2012/03/19</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="sender">object：イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void chkBoxAll_CheckedChanged(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow row in this.dgvMaster.Rows)
            {
                if (this.BlanckRowCheck(row))
                {
                    // Copies the box state into every real row's check cell; padding rows keep
                    // false. Unlike the double-click handler, this does not look at the cell's
                    // ReadOnly flag.
                    row.Cells[(int)DispGridColumn.sCheck].Value = this.chkBoxAll.Checked;
                }
            }
        }

        /// <summary>
        /// 機能：
        ///   上へボタンクリック時
        /// <para>作成情報：2012/01/24</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="sender">object：イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                // DataGridViewEX moves the current row, given the key and check column indexes; an
                // exception is only logged and the dialog stays open.
                this.dgvMaster.GridRowUpAction(
                    (int)DispGridColumn.SpecKey,
                    (int)DispGridColumn.sCheck);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);  // エラーログ出力
            }
        }

        /// <summary>
        /// 機能：
        ///   下へボタンクリック時
        /// <para>作成情報：2012/01/24</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="sender">object：イベント発生オブジェクト</param>
        /// <param name="e">System.EventArgs</param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the up button but downward, with the same column indexes and the same
                // log-only error handling.
                this.dgvMaster.GridRowDownAction(
                    (int)DispGridColumn.SpecKey,
                    (int)DispGridColumn.sCheck);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);  // エラーログ出力
            }
        }
        #endregion

        /// <summary>
        /// 機能：
        ///   画面内情報作成メソッド
        /// <para>作成情報：2012/04/11</para>
        /// <para>更新情報：</para>
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                // The grid is cleared here and again inside SpefciCationListDisplay; an exception
                // is logged and the form stays open.
                this.dgvMaster.Rows.Clear();

                // 小項目一覧を表示
                this.SpefciCationListDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);  // エラーログ出力
            }
        }

        /// <summary>
        /// 機能：
        ///   取得SQLを作成する
        /// <para>作成情報：2017/10/09</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <returns>取得SQL</returns>
        private string CreateDataGetSQL()
        {
            try
            {
                // 取得条件と並び順を指定
                StringBuilder sb = new StringBuilder();
                // Builds a query for undeleted ConstructionItemMaster rows (DeleteFlg = 0) linked
                // to m_ComponentCode through ComponentLinkMaster, ordered by the link's
                // DisplayOrder.
                sb.Append("SELECT");
                sb.Append("  B.ItemCode");
                sb.Append(", B.DisplayOrder");
                sb.Append(", B.ItemName");
                sb.Append(", B.SubitemsFlg");
                sb.Append(", B.MyExpensesFlg");
                sb.Append(", B.DeleteFlg");
                sb.Append(", DATE_FORMAT(B.EntryDate, '%Y/%m/%d %H:%i:%s')");
                sb.Append(", DATE_FORMAT(B.UpdateDate, '%Y/%m/%d %H:%i:%s')");
                sb.Append(" FROM ComponentLinkMaster A, ConstructionItemMaster B");
                sb.AppendFormat(" Where B.DeleteFlg = {0}", 0);
                // The component code is written into the SQL text as a number.
                sb.AppendFormat(" And A.ComponentCode = {0}", m_ComponentCode);  // 構成コード
                sb.Append(" And A.ItemCode = B.ItemCode");
                sb.Append(" Order By A.DisplayOrder ASC");  // 表示順を指定

                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);  // エラーログ出力
                // An empty string is returned if building the text throws.
                return string.Empty;
            }
        }

        /// <summary>
        /// 機能：
        ///   小項目マスタから、指定明細Noの小項目が存在するか調べる
        /// <para>作成情報：2012/04/25</para>
        /// <para>更新情報：2012/04/26</para>
        /// <para>更新情報：2013/11/19 廃止データ項目使用フラグの条件追加</para>
        /// </summary>
        /// <returns>存在する:true、存在しない:false</returns>
        private bool MasterDataExist()
        {
            // Opens its own IOMConstructionSpec, which the finally block closes whatever the
            // outcome.
            IOMConstructionSpec iomCS = new IOMConstructionSpec();
            try
            {
                List<ConstructionSpecMaster> csList = new List<ConstructionSpecMaster>();
                // Same key condition (item code, 0) that SpefciCationListDisplay uses for its
                // direct master read.
                string sWhere = iomCS.CreatePrimarykeyString(this.m_ItemCode, 0);
                // false covers a failed select, an empty result and an exception alike; true means
                // at least one sub-item row exists for m_ItemCode.
                if (!iomCS.SelectAction(sWhere, ref csList, true)) // ロック中はエラー
                {
                    return false;
                }
                if (csList.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);  // エラーログ出力
                return false;
            }
            finally
            {
                iomCS.close();
                iomCS = null;
            }
        }

        /// <summary>
        /// 機能：
        ///   単価テーブルの設定情報を取得
        /// <para>作成情報：2012/04/25</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="csDB">小項目マスタアクセスのインスタンス</param>
        private bool GetPriceData(IOMConstructionSpec csDB)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT");
                sb.Append("  A.ItemCode");
                sb.Append(", A.SpecCode");
                sb.Append(", A.DisplayOrder");
                sb.Append(", A.ItemName");
                sb.Append(", A.SpecName");
                sb.Append(", A.UnitName");
                // ifnull takes the price from constructionspecunitprice when a row matches item,
                // spec, type code and component code, otherwise the master's own UnitPrice.
                // Example: a spec with no price row for type 2 keeps its master price.
                sb.Append(", ifnull(B.UnitPrice, A.UnitPrice)");
                sb.Append(", A.DeleteFlg");
                sb.Append(", DATE_FORMAT(A.EntryDate, '%Y/%m/%d %H:%i:%s') As EntryDate");
                sb.Append(", DATE_FORMAT(A.UpdateDate, '%Y/%m/%d %H:%i:%s') As UpdateDate");
                sb.Append(" FROM ConstructionSpecMaster As A");
                sb.Append(" Left Join constructionspecunitprice As B");
                sb.Append(" On B.ItemCode = A.ItemCode");
                sb.Append(" And B.SpecCode = A.SpecCode");
                // The type and component conditions sit in the ON clause, not WHERE, so a sub-item
                // without a price row is still returned.
                sb.AppendFormat(" And B.ConstructionTypeCode = {0}", this.m_ConstructionTypeCode);
                sb.AppendFormat(" And B.ComponentCode = {0}", this.m_ComponentCode);
                // There is no ORDER BY, so grid order is the order the reader returns rows in.
                sb.AppendFormat(" Where A.ItemCode = {0}", this.m_ItemCode);

                ArrayList data = new ArrayList();
                // Runs on the caller's connection; SpefciCationListDisplay closes it in its
                // finally block.
                if (!csDB.ExecuteReader(sb.ToString(), ref data, true))
                {
                    return false;
                }

                // 小項目リストを作成する
                foreach (object[] item in data)
                {
                    ConstructionSpecMaster csData = new ConstructionSpecMaster();
                    // Each reader row is mapped by Reader2Struct and appended to m_csList, which
                    // the caller cleared beforehand.
                    csDB.Reader2Struct(item, ref csData);
                    this.m_csList.Add(csData);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 機能：
        ///   小項目一覧を表示
        /// <para>作成情報：2012/04/25</para>
        /// <para>更新情報：2012/05/22</para>
        /// <para>更新情報：2015/05/11</para>
        /// <para>更新情報：2017/10/09</para>
        /// </summary>
        private void SpefciCationListDisplay()
        {
            // One connection serves the count query and the sub-item read, and is closed in
            // finally, including after the early returns.
            IOMConstructionSpec iomCS = new IOMConstructionSpec();

            try
            {
                // Grid and all four lists are reset so a reload starts from nothing.
                this.dgvMaster.Rows.Clear();

                this.m_SpecCollection.Clear();
                this.m_UnitPriceArray.Clear();

                this.m_csList.Clear();
                this.m_csPriceList.Clear();

                StringBuilder sb = new StringBuilder();
                // Counts every row of componenttotypemaster, with no condition.
                sb.Append("SELECT Count(*) FROM componenttotypemaster As A");
                ArrayList data = new ArrayList();
                if (!iomCS.ExecuteReader(sb.ToString(), ref data, true))
                {
                    return;
                }

                // data[0] is the first result row and its first column holds the count.
                if (CommonMotions.cnvInt(((Object[])data[0])[0]) < 1)
                {
                    // 工種一覧の０件時、３Ｄ用の特殊対応として
                    // 工種コードが設定されていた場合、０として扱って単価テーブルから
                    // 取るのではなく、小項目マスターから直接単価を取る
                    this.m_ConstructionTypeCode = 0;
                }

                // Example: type code 5 with a non-empty type table reads prices via GetPriceData;
                // type code 0, or any code when the table is empty, reads the master directly.
                if (this.m_ConstructionTypeCode > 0)
                {
                    if (!this.GetPriceData(iomCS))
                    {
                        // A failed read closes the dialog without setting m_EndButton, so
                        // EndButton stays at its default.
                        this.Close();
                        return;
                    }
                }
                else
                {
                    sb.Clear();
                    sb.Append(iomCS.CreatePrimarykeyString(this.m_ItemCode, 0));
                    // SelectAction fills m_csList directly through the ref argument.
                    if (!iomCS.SelectAction(sb.ToString(), ref this.m_csList, true))
                    {
                        this.Close();
                        return;
                    }
                }

                // No sub-items also closes the dialog before any row is drawn.
                if (this.m_csList.Count == 0)
                {
                    this.Close();
                    return;
                }

                // lc equals the index of the row just added, because the grid was cleared and only
                // these rows come before the padding.
                int lc = 0;
                foreach (ConstructionSpecMaster data2 in this.m_csList)
                {
                    // Example: ItemName "Wall" and SpecName "Paint" show as "Wall Paint"; the
                    // tooltip set below keeps only the spec name.
                    string addString = string.Format("{0} {1}", data2.ItemName, data2.SpecName);

                    this.dgvMaster.Rows.Add(new object[]
                    {
                        data2.DisplayOrder,         // 表示順
                        data2.SpecCode,             // 小項目キー
                        addString,                  // 名称
                        false,                      // 選択
                    });

                    this.dgvMaster.Rows[lc].Cells[(int)DispGridColumn.NameString].ToolTipText = data2.SpecName;

                    lc += 1;
                }

                // Pads the grid up to CommonDefine.s_MaxInitLineCountMastamente rows. Example: a
                // limit of 20 with 7 real rows adds 13 blank rows; 20 or more real rows add none.
                if (this.dgvMaster.Rows.Count < CommonDefine.s_MaxInitLineCountMastamente)
                {
                    int loopMax = CommonDefine.s_MaxInitLineCountMastamente - this.dgvMaster.Rows.Count;
                    for (int loop = 0; loop < loopMax; loop++)
                    {
                        string empty = string.Empty;
                        int nDRow = this.dgvMaster.Rows.Add(new object[]
                        {
                            empty, 
                            empty, 
                            empty, 
                            false, 
                        });
                        // Padding rows are read-only and have an empty name, which BlanckRowCheck
                        // treats as not real, so select and check-all pass over them.
                        this.dgvMaster.Rows[nDRow].ReadOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);  // エラーログ出力
            }
            finally
            {
                iomCS.close();
                iomCS = null;
            }
        }

        /// <summary>
        /// 機能：
        ///   データグリッドビューの項目が正しくセットされているかチェック
        /// <para>作成情報：2012/03/19</para>
        /// <para>更新情報：</para>
        /// </summary>
        /// <param name="row">対象行</param>
        /// <returns>正常:true、異常:false</returns>
        private bool BlanckRowCheck(DataGridViewRow row)
        {
            try
            {
                // A row is real only if its name cell is neither null nor an empty string; the
                // select, double-click and check-all handlers filter rows this way.
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispGridColumn.NameString].Value)) return false;
                if (CommonMotions.cnvString(row.Cells[(int)DispGridColumn.NameString].Value).Length == 0) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);  // エラーログ出力
                // An exception is logged and the row is treated as padding.
                return false;
            }
        }

        #region プロパティ

        /// <summary>小項目の存在を調べる</summary>
        public bool DataExistCheck
        {
            get
            {
                // Runs a fresh database query on each read, independent of the grid; it works
                // before the dialog is shown once ItemCode is set.
                return this.MasterDataExist();
            }
        }
        /// <summary>工種キー</summary>
        public int ConstructionTypeCode
        {
            get
            {
                return this.m_ConstructionTypeCode;
            }

            set
            {
                // Read when the list loads; SpefciCationListDisplay may reset it to 0 when
                // componenttotypemaster is empty, and this getter then reports 0.
                this.m_ConstructionTypeCode = value;
            }
        }
        /// <summary>構成コード</summary>
        public int ComponentCode
        {
            get
            {
                return this.m_ComponentCode;
            }

            set
            {
                // Used as a condition in the price join and in CreateDataGetSQL.
                this.m_ComponentCode = value;
            }
        }
        /// <summary>明細No</summary>
        public int ItemCode
        {
            get
            {
                return this.m_ItemCode;
            }

            set
            {
                // Decides which sub-items are listed; set it before showing the dialog or reading
                // DataExistCheck.
                this.m_ItemCode = value;
            }
        }

        public string ItemName
        {
            get { return this.m_ItemName; }
            // No method in this class reads this value; it is only stored and returned.
            set { this.m_ItemName = value; }
        }

        public List<ConstructionSpecMaster> ConstructionSpec
        {
            // Returns the list itself, not a copy; it is filled only by the select button, and a
            // reload clears it.
            get { return this.m_SpecCollection; }
        }

        public List<double> UnitPriceArray
        {
            get { return this.m_UnitPriceArray; }
            // The setter swaps the list object; the select button and a reload then clear
            // whichever list is set.
            set { this.m_UnitPriceArray = value; }
        }

        /// <summary>ボタンタイプ</summary>
        public DialogResult EndButton
        {
            get
            {
                // OK after select, No after the end button, Cancel after the blank-row button,
                // otherwise DialogResult.None.
                return this.m_EndButton;
            }
        }

        #endregion
    }
}
