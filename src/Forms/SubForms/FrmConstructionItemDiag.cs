/*
 * Shows construction items from ConstructionItemMaster in a grid with check boxes and returns the
 * ones the user checks. The caller sets ComponentCode, AllDisplayFlg and ItemCodeArray before
 * showing the form, because Load builds the query from them: either every non-deleted item, or
 * only the items linked to the component through ComponentLinkMaster. Load runs InitDataLoad,
 * which fills m_ciList and the grid through ItemListDisplay, then checks and locks the codes in
 * ItemCodeArray through InitGridCheckOn. The select button rebuilds ConstructionItem from the
 * checked, unlocked rows by looking up each row's hidden key in m_ciList. EndButton tells the
 * caller which button closed the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using log4net;
using log4net.Config;
using log4net.Appender;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;


namespace ProcessManagement.Forms.SubForms
{
    public partial class FrmConstructionItemDiag : Form
    {
        //ログ出力 
        private static readonly log4net.ILog logger
           = log4net.LogManager.GetLogger
               (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Grid列制御
        /// </summary>
        private enum DispGridColumn
        {
            /// <summary>
            /// Each member's integer value is a cell index, so the order must match the column
            /// order given to AddRange in the designer (Column1, Column5, Column3, Column4);
            /// ItemKey is the hidden Column5 that holds the item code.
            /// </summary>
            DisplayOrder,
            ItemKey,
            ItemName,
            sCheck
        }

        /// <summary>
        /// 部位コード
        /// </summary>
        private int m_ComponentCode;

        /// <summary>
        /// 中項目キー
        /// </summary>
        private int m_ItemKey;

        /// <summary>
        /// 終了ボタン種別
        /// </summary>
        private DialogResult m_EndButton;

        /// <summary>
        /// 全中項目表示フラグ
        /// </summary>
        private bool m_AllDisplayFlg;


        /// <summary>
        /// 中項目データ存在チェック
        /// </summary>
        public bool DataExistCheck
        {
            // Each read opens a new connection and reruns the same query that Load uses, so
            // ComponentCode and AllDisplayFlg must already be set; the grid and m_ciList are left
            // untouched.
            get { return MasterDataExist(); }
        }

        /// <summary>
        /// 全中項目表示フラグ
        /// </summary>
        public bool AllDisplayFlg
        {
            // Picks the query branch in CreateDataGetSQL; it is read only when the data loads, so
            // changing it after Load has no effect on the grid.
            set { m_AllDisplayFlg = value; }
            get { return m_AllDisplayFlg; }
        }

        /// <summary>
        /// 選択された中項目
        /// </summary>
        public List<ConstructionItemMaster> ConstructionItem
        {
            // Returns the list instance itself, which btnSelect_Click clears and refills on each
            // selection; before a selection it is empty.
            get { return m_ItemCollection; }
        }

        /// <summary>
        /// 登録済「中項目」チェックセット
        /// </summary>
        private List<int> m_ItemCodeArray = new List<int>();
        public List<int> ItemCodeArray
        {
            // Only InitGridCheckOn reads these codes, so they must be assigned before the form
            // loads; an empty list leaves every row selectable.
            set { m_ItemCodeArray = value; }
        }



        /// <summary>
        /// 部位マスタプロパティ
        /// </summary>
        public int ComponentCode
        {
            // Written straight into the join condition of the query when AllDisplayFlg is false;
            // it is not used when AllDisplayFlg is true.
            get { return m_ComponentCode; }
            set { m_ComponentCode = value; }
        }


        /// <summary>
        /// 中項目名
        /// </summary>
        private string m_ItemName = string.Empty;
        public string ItemName
        {
            get { return m_ItemName; }
        }
        public int ItemKey
        {
            get { return m_ItemKey; }
        }
        /// <summary>
        /// Holds Cancel, No or OK depending on the button used; if the form closes any other way it
        /// keeps default(DialogResult), which is DialogResult.None.
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }

        /// <summary>
        /// 選択された中項目リスト
        /// </summary>
        private List<ConstructionItemMaster> m_ItemCollection = new List<ConstructionItemMaster>();

        /*---中項目マスタ取得用---*/
        private List<ConstructionItemMaster> m_ciList = new List<ConstructionItemMaster>();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConstructionItemDiag()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面Loadイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCostStructureDiag_Load(object sender, EventArgs e)
        {
            // Pins the maximized bounds to the form's current rectangle, so a maximize leaves its
            // size and position unchanged.
            this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

            InitDataLoad();
        }


        /// <summary>
        /// キャンセルボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Records Cancel before closing so the caller can tell this button apart from btnEnd
            // (No) and btnSelect (OK).
            m_EndButton = DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// 終了ボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.No;
            this.Close();
        }


        /// <summary>
        /// 選択ボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // 選択中項目リスト作成

            m_ItemCollection.Clear();

            // Each row is matched to its m_ciList item by the hidden key, as rows can be moved.
            // Blank padding rows come after the data rows and are skipped.
            for (int i = 0; i < dgvMaster.Rows.Count; i++)
            {
                DataGridViewRow row = dgvMaster.Rows[i];
                if (!BlanckRowCheck(row)) continue;
                // A row whose check cell holds null would throw on this cast; rows added by
                // ItemListDisplay always start with false.
                if ((bool)row.Cells[(int)DispGridColumn.sCheck].Value == false) continue;
                // Locked rows are items the caller already registered through ItemCodeArray, so
                // they stay out of ConstructionItem even though they show as checked.
                if (row.Cells[(int)DispGridColumn.sCheck].ReadOnly) continue;
                // 中項目リスト追加
                int key = CommonMotions.cnvInt(row.Cells[(int)DispGridColumn.ItemKey].Value);
                // List.Find returns null when no item in m_ciList has the key, and that null would
                // be added as it is.
                m_ItemCollection.Add(m_ciList.Find(c => CommonMotions.cnvInt(c.ItemCode) == key));
            }
            
            // The result is set only after the list is complete, so OK always comes with a rebuilt
            // ConstructionItem.
            m_EndButton = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// グリッドダブルクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 空白チェック
            if (!BlanckRowCheck(dgvMaster.CurrentRow)) return;

            // スキップ処理
            if (e.RowIndex < 0) return;
            // A double-click on the check column itself does not toggle it here; the click on that
            // cell already changes the box.
            if (e.ColumnIndex == (int)DispGridColumn.sCheck) return;
            // Rows locked by InitGridCheckOn stay checked whatever the user double-clicks.
            if (dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].ReadOnly) return;

            //チェック入れ替え
            dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].Value = !(bool)dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].Value;
        }

        /// <summary>
        /// 全選択checkboxクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in dgvMaster.Rows)
            {
                // Only rows with a name are changed; the value is set even on locked cells, since
                // ReadOnly only blocks user edits, but btnSelect_Click still skips locked rows.
                if (BlanckRowCheck(r)) r.Cells[(int)DispGridColumn.sCheck].Value = chkBoxAll.Checked;
            }
        }

        /// <summary>
        /// ▲ボタン　選択した行を指定行上に移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure in the move is logged and not shown to the user, and the dialog
                // stays open.
                dgvMaster.GridRowUpAction(1, (int)DispGridColumn.sCheck);

            }
            catch (Exception ex)
            {
                //異常処理
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ▼ボタン　選択した行を指定行下に移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                dgvMaster.GridRowDownAction(1, (int)DispGridColumn.sCheck);

            }
            catch (Exception ex)
            {
                //異常処理
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region ユーザーメソッド

        /// <summary>
        /// 初期データ表示
        /// </summary>
        private void InitDataLoad()
        {
            // ItemListDisplay must run before InitGridCheckOn because the marking step walks the
            // rows that the load creates.
            try
            {
                //グリッドの明細表示行クリア
                dgvMaster.Rows.Clear();

                //中項目一覧初期表示
                ItemListDisplay();
                
                //チェック付与
                InitGridCheckOn();
            }
            catch (Exception ex)
            {
                //異常処理
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 中項目SQL生成
        /// </summary>
        /// <returns>生成したSQL</returns>
        private string CreateDataGetSQL()
        {
            // The two branches return different kinds of text: with AllDisplayFlg the result is
            // only a Where/Order By tail, which its callers hand to SelectAction; otherwise it is
            // a full join SELECT, which they hand to ExecuteReader. On an exception the callers
            // receive an empty string.
            try
            {
                //------------------------------
                // 検索条件を生成
                //------------------------------
                //中項目一覧取得SQL文
                StringBuilder strbWhere = new StringBuilder();

                // 全中項目表示
                if (m_AllDisplayFlg)
                {
                    strbWhere.AppendFormat(" Where DeleteFlg = {0} Order By DisplayOrder ASC", 0);
                }
                else
                {
                    //【INNER JOIN取得SQL】
                    strbWhere.Append("SELECT");
                    // The column order here is the order of the object[] fields that Reader2Struct
                    // receives in ItemListDisplay, so adding or moving a column shifts that
                    // mapping.
                    strbWhere.Append("  B.ItemCode");
                    strbWhere.Append(", B.DisplayOrder");
                    strbWhere.Append(", B.ItemName");
                    strbWhere.Append(", B.SubitemsFlg");
                    strbWhere.Append(", B.MyExpensesFlg");
                    strbWhere.Append(", B.DeleteFlg");
                    strbWhere.Append(", DATE_FORMAT(B.EntryDate, '%Y/%m/%d %H:%i:%s')");
                    strbWhere.Append(", DATE_FORMAT(B.UpdateDate, '%Y/%m/%d %H:%i:%s')");
                    strbWhere.Append(" FROM ComponentLinkMaster A, ConstructionItemMaster B");
                    strbWhere.AppendFormat(" Where B.DeleteFlg = {0}", 0);
                    strbWhere.AppendFormat(" And A.ComponentCode = {0}", m_ComponentCode);
                    strbWhere.Append(" And A.ItemCode = B.ItemCode");
                    // Rows follow the link table's display order for the component, not the item
                    // master's own DisplayOrder as in the other branch.
                    strbWhere.Append(" Order By A.DisplayOrder ASC");
                }

                return strbWhere.ToString();
            }
            catch (Exception ex)
            {
                //異常処理
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 「中項目」マスタ存在チェック
        /// </summary>
        /// <returns>正 ： 存在
        /// 　　　　偽 ：　不存在</returns>
        private bool MasterDataExist()
        {
            // Each call opens its own connection, and the finally block closes it on every return
            // path, including the early false returns.
            IOMConstructionItem ioItemMaster = new IOMConstructionItem();

            try
            {
                ArrayList tableRow = new ArrayList();
                List<ConstructionItemMaster> itemList = new List<ConstructionItemMaster>();


                //中項目SQL文生成
                string strSQL = CreateDataGetSQL();

                // 全中項目表示時
                if (m_AllDisplayFlg)
                {
                    //SQL文を実行
                    if (!ioItemMaster.SelectAction(strSQL, ref itemList, true)) return false;

                    //取得データなし
                    if (itemList.Count == 0) return false;
                }
                else
                {
                    //SQL文を実行
                    if (!ioItemMaster.ExecuteReader(strSQL, ref tableRow, true))
                    {
                        // A failed query counts as no data, so the caller cannot tell a database
                        // error from an empty result.
                        return false;
                    }


                    //取得データなし
                    if (tableRow.Count == 0)
                    {
                        return false;
                    }
                }

                //正常終了
                return true;
            }
            catch (Exception ex)
            {
                //異常処理
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;

            }
            finally
            {

                //DB切放し
                ioItemMaster.close();
                ioItemMaster = null;
            }


        }

        /// <summary>
        /// 登録済中項目のチェック付与
        /// </summary>
        private void InitGridCheckOn()
        {
            try
            {
                int enableCount = 0;     //登録済のため選択不可となっている行数
                int disableCount = 0;    //データが存在する行数

                // Counts rows with data and rows locked as registered; if they are equal the
                // select-all box is disabled, which also happens when no data loaded (0 == 0). For
                // example, 5 data rows with 2 registered codes gives 2 and 5, so the box stays
                // enabled.
                for (int i = 0; i < dgvMaster.Rows.Count; i++)
                {
                    DataGridViewRow row = dgvMaster.Rows[i];
                    if (!BlanckRowCheck(row)) continue;

                    disableCount += 1;


                    // 登録済の中項目コードならチェックして固定
                    if (ChkItemCodeExist(CommonMotions.cnvInt(dgvMaster.Rows[i].Cells[(int)DispGridColumn.ItemKey].Value)))
                    {
                        // The value is set before ReadOnly because the lock makes the cell ignore
                        // only user edits, and the row must show as already chosen.
                        dgvMaster.Rows[i].Cells[(int)DispGridColumn.sCheck].Value = true;
                        dgvMaster.Rows[i].Cells[(int)DispGridColumn.sCheck].ReadOnly = true;
                        enableCount += 1;
                    }
                }

                // 全行登録済 -> 全選択不要
                if (enableCount == disableCount) chkBoxAll.Enabled = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

       

        /// <summary>
        /// 部位マスタの存在チェック
        /// </summary>
        /// <returns>正 ： 存在した
        ///          偽 ： 存在しない</returns>
        private bool CheckSpecificItem()
        {
            IOMComponent ioMaster = new IOMComponent();

            try
            {
                // The lookup is by primary key through IOMComponent; the result is true only when
                // SelectAction reports success, and the ComponentMaster it fills is not used
                // afterwards.
                string reStr = ioMaster.CreatePrimarykeyString(m_ComponentCode);
                ComponentMaster component = new ComponentMaster();

                //SQL文を実行
                if (!ioMaster.SelectAction(reStr, ref component, true)) return false;
                return true;

            }
            catch (Exception ex)
            {
                //異常処理
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;

            }
            finally
            {

                //DB切放し
                ioMaster.close();
                ioMaster = null;
            }

        }

        /// <summary>
        /// 中項目ロード
        /// </summary>
        private void ItemListDisplay()
        {
            // The grid and m_ciList are both rebuilt from this one query, so row i's hidden key
            // always has a matching entry in m_ciList after the load.
            IOMConstructionItem ioItemMaster = new IOMConstructionItem();

            try
            {
                //Gridクリア
                dgvMaster.Rows.Clear();
                //中項目リストクリア
                m_ciList.Clear();


                //中項目SQL文生成
                string strSQL = CreateDataGetSQL();


                ArrayList tableRow = new ArrayList();
                bool flg = true;

                // 全中項目表示時
                if (m_AllDisplayFlg)
                {
                    //SQL文を実行
                    if (!ioItemMaster.SelectAction(strSQL, ref m_ciList, true)) return;

                    //取得データなし
                    if (m_ciList.Count == 0) flg = false;
                }
                else
                {
                    //SQL文を実行
                    if (!ioItemMaster.ExecuteReader(strSQL, ref tableRow, true))
                    {
                        return;
                    }

                    //行数が0
                    if (tableRow.Count == 0)
                    {
                        // The flag is only cleared here; the foreach below then adds nothing, and
                        // the message further down reports the empty result.
                        flg = false;
                    }

                    //リターンした配列を基に中項目データ作成
                    foreach (object[] reW in tableRow)
                    {
                        ConstructionItemMaster item = new ConstructionItemMaster();
                        ioItemMaster.Reader2Struct(reW, ref item);
                        m_ciList.Add(item);
                    }
                }

                // データなし
                if (!flg)
                {
                    // Returns before any rows or padding are added, so the grid stays empty.
                    MessageBox.Show("中項目データがありません。", "データ無", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                int r = 0;
                //リストを基にグリッドへ展開
                foreach (ConstructionItemMaster c in m_ciList)
                {
                    // Rows are numbered from 1 in list order while r - 1 is the zero-based index
                    // of the row just added; with 3 items the rows are 1, 2 and 3 at indexes 0, 1
                    // and 2.
                    dgvMaster.Rows.Add(++r, c.ItemCode, c.ItemName, false);
                    dgvMaster.Rows[r - 1].Cells[(int)DispGridColumn.ItemName].ToolTipText = c.ItemName;
                }

                // 現状のグリッド数がDefine以下の場合は、Define分グリッドを作成する
                if (dgvMaster.Rows.Count < CommonDefine.s_MaxInitLineCountMastamente)
                {
                    // Tops the grid up to the configured minimum; if the limit were 30 and 3 items
                    // loaded, 27 blank rows would be added.
                    int addCount = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
                    // Define分ループ
                    for (int j = 0; j < addCount; j++)
                    {
                        string strInit = string.Empty;

                        int idx = dgvMaster.Rows.Add(strInit, strInit, strInit, false);
                        // Padding rows have an empty name, so BlanckRowCheck returns false for
                        // them and every handler skips them; ReadOnly also keeps the user from
                        // typing into them.
                        dgvMaster.Rows[idx].ReadOnly = true;
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                //異常処理
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;

            }
            finally
            {
                //DB切放し
                ioItemMaster.close();
                ioItemMaster = null;
            }


        }

        /// <summary>
        /// 工種キー一致チェック
        /// </summary>
        /// <param name="ItemCode">比較対象工種キー</param>
        /// <returns>正 ： 一致した
        ///          偽 ： 一致しない</returns>
        private bool ChkItemCodeExist(int ItemCode)
        {
            // An empty list means nothing is registered, so every row stays selectable; duplicate
            // codes in the list do no harm because the first match returns.
            if (m_ItemCodeArray.Count == 0) return false;

            foreach (int c in m_ItemCodeArray)
            {
                if (c == ItemCode) return true;
            }

            return false;
        }


        /// <summary>
        /// 空白行チェック（工種名称）
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool BlanckRowCheck(DataGridViewRow row)
        {
            try
            {
                // Returns true only when the name cell has text, so "true" here means the row
                // holds data; a null row such as an empty grid's CurrentRow throws, and the catch
                // returns false.
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispGridColumn.ItemName].Value)) return false;
                if (CommonMotions.cnvString(row.Cells[(int)DispGridColumn.ItemName].Value).Length == 0) return false;

                return true;
            }
            catch (Exception ex)
            {
                //異常処理
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;

            }

        }
    }
    #endregion

}
