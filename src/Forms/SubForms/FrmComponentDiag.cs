/*
 * Modal picker over the component master (大項目) table: callers set the input codes, MultiSelect,
 * ConstrTypeCode and InitFlg before the form loads, and read the results afterwards through the
 * properties. On Load, InitDataLoad queries the database into m_ciList and fills the grid; codes
 * already in the input list show as ticked and read-only. In multi-select mode the select button
 * collects ticked rows into the output list. In single-select mode a row click stores that row's
 * code and name. Every exit path records its outcome in m_EndButton, which EndButton exposes,
 * before closing.
 */
#region Using ディレクティブ

using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

using log4net;
#endregion

namespace ProcessManagement.Forms.SubForms
{
    public partial class FrmComponentDiag : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 入力リスト
        /// </summary>
        private List<int> m_ComponentArray_Input = new List<int>();
        /// <summary>
        /// 大項目リスト
        /// </summary>
        private List<ComponentMaster> m_ComponentArray_Output = new List<ComponentMaster>();
        /// <summary>
        /// 大項目リスト
        /// </summary>
        private List<ComponentMaster> m_ciList = new List<ComponentMaster>();
        /// <summary>
        /// 複数選択可能フラグ
        /// </summary>
        private Boolean m_MultiSelect = true;
        /// <summary>
        /// 大項目名
        /// </summary>
        private string m_ComponentName = string.Empty;
        /// <summary>
        /// 大項目コード
        /// </summary>
        private int m_ComponentCode;
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton;
        /// <summary>
        /// 工種コード
        /// </summary>
        private int m_ConstrTypeCode =-1;
        /// <summary>
        /// 初期読込フラグ
        /// </summary>
        private bool m_InitFlg = false;
        #endregion
        #region プロパティー

        /// <summary>
        /// 入力データ確認
        /// </summary>
        public Boolean DataExistCheck
        {
            get 
            {
                // Runs its own query each time the property is read, independently of the grid, so
                // callers can test for data before showing the dialog.
                return MasterDataExist();
            }
        }
        /// <summary>
        /// 初期読込時ステータスフラグ
        /// </summary>
        public Boolean InitFlg
        {
            get { return m_InitFlg; }
            set { m_InitFlg = value; }
        }
        /// <summary>
        /// 入力リスト
        /// </summary>
        public List<int> ComponentInput
        {
            // Must be set before Load: InitDataLoad and the select button both read this list, so
            // a later assignment never reaches the grid.
            set { m_ComponentArray_Input = value; }
        }
        /// <summary>
        /// 出力リスト
        /// </summary>
        public List<ComponentMaster> ComponentOutPut
        {
            // Filled only by the select button, and cleared at the end of a successful
            // InitDataLoad. It holds ComponentMaster objects taken from m_ciList.
            get { return m_ComponentArray_Output; }
        }
        /// <summary>
        /// 複数選択可能フラグ
        /// </summary>
        public Boolean MultiSelect
        {
            // Read during InitDataLoad to decide whether the selection column is shown, so it must
            // be set before the form loads.
            set { m_MultiSelect = value; }
            get { return m_MultiSelect; }
        }
        /// <summary>
        /// 大項目名
        /// </summary>
        public string ComponentName
        {
            // Set only by clicking an item row in single-select mode.
            get { return m_ComponentName; }
        }
        /// <summary>
        /// 大項目コード
        /// </summary>
        public int ComponentCode
        {
            // Stays 0 (the int default) unless a single-select row click stores the row's code.
            get { return m_ComponentCode; }
        }
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        public DialogResult EndButton
        {
            // The form's own DialogResult property is never set here; this value is the only
            // record of how the dialog was closed.
            get { return m_EndButton; }
        }
        /// <summary>
        /// 工種コード
        /// </summary>
        public int ConstrTypeCode
        {
            // Defaults to -1, which InitDataLoad treats like 0: all undeleted components, with no
            // type filter.
            get { return m_ConstrTypeCode; }
            set { m_ConstrTypeCode = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmComponentDiag()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        /// <summary>
        /// 画面起動時
        /// </summary>
        /// <param name="sender">ソース</param>
        /// <param name="e">装置</param>
        private void FrmComponent_Load(object sender, EventArgs e)
        {
            // 画面最大化時の画面サイズ指定
            this.MaximizedBounds = new Rectangle
                                    (
                                        this.Left,
                                        this.Top,
                                        this.Width,
                                        this.Height
                                    );
            // 初期データ読込
            InitDataLoad();
            // 初期読込？
            if (m_InitFlg)
            {
                // The designer already creates this button hidden; with InitFlg set it stays
                // hidden whatever InitDataLoad did.
                btnCancel.Visible = false;
            }
        }
        /// <summary>
        /// 空白行追加ボタンをクリックする
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Despite the button's "blank row" caption, closing through it is reported as Cancel.
            m_EndButton = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 終了ボタンをクリックする
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // None keeps this exit distinct from both OK and Cancel.
            m_EndButton = DialogResult.None;
            this.Close();
        }
        /// <summary>
        /// 選択ボタンをクリックする
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            int iCnt = 0;

            // Blank padding rows are skipped, so only rows built from m_ciList are examined.
            foreach (DataGridViewRow dRow in dgvMaster.Rows)
            {
                // 空行の場合は次の行に移動
                if (BlanckRowCheck(dRow) == false)
                {
                    continue;
                }
                // The cast is valid because InitDataLoad writes a bool false into every row's
                // selection cell.
                if ((bool)dRow.Cells[(int)DispGridColumn.sCheck].Value == true)
                {
                    Boolean blEntry = false;

                    //大項目リストに構成キーが重複していないかチェック
                    foreach (int iCheckStructure in m_ComponentArray_Input)
                    {
                        // Codes from the input list show as ticked and read-only. This loop keeps
                        // them out of the output. Example: input [3,5], ticked rows 3, 5 and 7
                        // give output [7].
                        if (CommonMotions.cnvInt(
                            dRow.Cells[(int)DispGridColumn.StructureCode].Value) ==
                            iCheckStructure)
                        {
                            blEntry = true;
                        }
                    }
                    // 未登録の場合は出力リストに追加
                    if (blEntry == false)
                    {
                        // The row's item is found in m_ciList by its code, as rows can be moved.
                        // Codes already in the input list are never returned again, even when the
                        // user ticks them.
                        int iCode = CommonMotions.cnvInt(dRow.Cells[(int)DispGridColumn.StructureCode].Value);
                        m_ComponentArray_Output.Add(m_ciList.Find(c => c.ComponentCode == iCode));
                    }
                }
                iCnt++;
            }
            // If nothing new was ticked, the dialog stays open and EndButton is left unchanged.
            if (m_ComponentArray_Output.Count == 0)
            {
                return;
            }
            // Reached only with at least one item in the output list.
            m_EndButton = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// グリッドセルをクリックする
        /// </summary>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // 全選択不可の場合は処理しない
            if (chkBoxAll.Enabled == false)
            {
                // chkBoxAll is disabled when every listed component was already an input. This
                // guard then blocks all clicks, including the single-select close.
                return;
            }

            // 構成キー、名称をクリックら選択出力
            if ((e.ColumnIndex >= 0) && (e.ColumnIndex != (int)DispGridColumn.sCheck) && (e.RowIndex >= 0))
            {
                // 複数選択を認めない場合、選択構成キーのコード内容を出力し
                // 画面終了する
                if (m_MultiSelect == false && BlanckRowCheck(dgvMaster.Rows[e.RowIndex]))
                {
                    // 現在行の構成コードを保持
                    m_ComponentCode = CommonMotions.cnvInt(dgvMaster.Rows[e.RowIndex].Cells[(int)DispGridColumn.StructureCode].Value);
                    // 現在行の構成名称を保持
                    m_ComponentName = CommonMotions.cnvString(dgvMaster.Rows[e.RowIndex].Cells[(int)DispGridColumn.NameString].Value);
                    // 終了ボタン区分にOKを設定
                    m_EndButton =DialogResult.OK;
                    // 画面終了
                    this.Close();
                }
            }
            // 選択欄をクリックしたら現在行の選択状態を反転する
            else if ((e.ColumnIndex == (int)DispGridColumn.sCheck) && (e.RowIndex == -1))
            {
                // A header click on the selection column (row -1) flips the check of whichever row
                // is current.
                dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].Value = !(bool)dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].Value;
            }
        }

        /// <summary>
        /// グリッドをダブルクリックする
        /// </summary>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 全選択不可の場合は処理しない
            if (chkBoxAll.Enabled == false)
            {
                // Same guard as CellClick: with every component already an input, double-clicks do
                // nothing.
                return;
            }
            // 空白行の場合は処理しない
            if (BlanckRowCheck(dgvMaster.CurrentRow) == false)
            {
                return;
            }
            // ヘッダー行の場合は処理しない
            if (e.RowIndex < 0)
            {
                return;
            }
            // 選択欄の場合は処理しない
            if (e.ColumnIndex == (int)DispGridColumn.sCheck)
            {
                return;
            }
            // 選択欄が読込専用の場合は処理しない
            if (dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].ReadOnly == true)
            {
                // Read-only selection cells belong to input codes or padding rows; their tick
                // cannot be flipped here.
                return;
            }
            // 選択状態を反転する
            dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].Value = !(bool)dgvMaster.CurrentRow.Cells[(int)DispGridColumn.sCheck].Value;
        }
        /// <summary>
        /// すべて選択する　または、ノーマルな選択状態に戻す
        /// </summary>
        private void chkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            // ReadOnly only blocks user edits, so this also ticks or unticks read-only input rows.
            // That has no effect on the output, because the select button ignores input codes.
            foreach (DataGridViewRow dRow in dgvMaster.Rows)
            {
                // 空行の場合は次の行に移動
                if (BlanckRowCheck(dRow) == false)
                {
                    continue;
                }
                // Padding rows keep false because the blank check above skips them.
                dRow.Cells[(int)DispGridColumn.sCheck].Value = chkBoxAll.Checked;
            }
        }
        /// <summary>
        /// 上にスクロールする
        /// </summary>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes 1 and the selection column index to the grid control's own row-moving
                // method.
                dgvMaster.GridRowUpAction(1, 
                    (int)DispGridColumn.sCheck);
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a failed move leaves the dialog open
                // without a message.
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 下にスクロールする
        /// </summary>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {               
                dgvMaster.GridRowDownAction(1,
                    (int)DispGridColumn.sCheck);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 初期データ読込
        /// </summary>
        private void InitDataLoad()
        {
            // The same database access object serves the count query and the list query, and is
            // closed in finally on every path.
            IOMComponent instance = new IOMComponent();

            try
            {
                // Clearing first means any early return below leaves an empty grid rather than
                // stale rows.
                dgvMaster.Rows.Clear();
                // 工種テーブルにデータ有無をチェック
                StringBuilder sbSQL = new StringBuilder();
                // Counts all component-to-type links. If there are none, any type filter the
                // caller set is discarded.
                sbSQL.Append("SELECT Count(*) FROM componenttotypemaster As A");

                ArrayList arrLine = new ArrayList();
                // データ検索
                if (instance.ExecuteReader(sbSQL.ToString(), ref arrLine, true) == false)
                {
                    return;
                }
                // 工種テーブルにデータがない場合は、工種コードに0を入れ、全ての大項目を表示
                if (CommonMotions.cnvInt(((object[])arrLine[0])[0]) < 1)
                {
                    // 0 falls into the unfiltered branch below, just like the default -1.
                    m_ConstrTypeCode = 0;
                }
                // 大項目リストの全てをリセット
                m_ciList.Clear();
                sbSQL.Clear();
                // Any value below 1 (the default -1, or 0 set above) lists all undeleted
                // components, ordered by DisplayOrder.
                if (m_ConstrTypeCode < 1)
                {
                    // 削除されていない大項目を表示順に取得
                    sbSQL.AppendFormat(" Where DeleteFlg = {0}", 0);
                    sbSQL.Append(" Order By DisplayOrder ASC");
                    //大項目テーブルから大項目リストを取り出す
                    if (instance.SelectAction(sbSQL.ToString(), ref m_ciList, true) == false)
                    {
                        return;
                    }
                }
                else
                {
                    // Lists undeleted components linked to the given construction type, joined
                    // through the link table to the type table.
                    sbSQL.Append("Select");
                    sbSQL.Append(" A.*");
                    sbSQL.Append(", B.TypeCode");
                    sbSQL.Append(", C.NameString");
                    sbSQL.Append(" From componentmaster AS A");
                    sbSQL.Append("        Inner Join componenttotypemaster AS B");
                    sbSQL.Append("               On B.ComponentCode = A.ComponentCode");
                    sbSQL.Append("        Inner Join constructiontypemaster AS C");
                    sbSQL.Append("               On C.TypeCode = B.TypeCode");
                    sbSQL.AppendFormat(" Where A.DeleteFlg = {0}", 0);
                    // The type code is an int, so it is formatted straight into the SQL text.
                    sbSQL.AppendFormat(" And C.TypeCode = {0}", m_ConstrTypeCode);
                    sbSQL.Append(" Order By A.DisplayOrder");

                    ArrayList arrValue = new ArrayList();
                    // データ検索
                    if (instance.ExecuteReader(sbSQL.ToString(), ref arrValue, true) == false)
                    {
                        return;
                    }
                    // Each raw row is mapped into a new ComponentMaster, so m_ciList holds the
                    // same kind of objects in both branches.
                    foreach (object[] objRowValue in arrValue)
                    {
                        ComponentMaster dcm = new ComponentMaster();
                        instance.Reader2Struct(objRowValue, ref dcm);
                        m_ciList.Add(dcm);
                    }
                }
                // 大項目テーブルにデータ有無をチェック
                if (m_ciList.Count == 0)
                {
                    // After this message the grid stays empty and the output list is not cleared.
                    MessageBox.Show("大項目データがありません。", "データ無",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // iRowCnt is the index of the row just added, valid because the grid was cleared
                // at the start. iInputCnt counts every listed component.
                int iRowCnt = 0, iInputCnt = 0;
                int iLineNo = 1;
                // Line numbers start at 1 and follow the query's DisplayOrder.
                foreach (ComponentMaster sb in m_ciList)
                {
                    // 大項目テーブルのデータをダイアログのグリッドに表示
                    dgvMaster.Rows.Add(
                        iLineNo++,
                        sb.ComponentCode,
                        sb.ComponentName,
                        false);
                    // 大項目コードの有無チェック
                    if (ChkComponentCodeExist(sb.ComponentCode))
                    {
                        // 選択表示をｔｒｕｅ
                        dgvMaster.Rows[iRowCnt].Cells[(int)DispGridColumn.sCheck].Value = true;
                        // 選択欄を読込専用に変更する
                        dgvMaster.Rows[iRowCnt].Cells[(int)DispGridColumn.sCheck].ReadOnly = true;
                    }
                    iInputCnt++;
                    // 名称列のツールチップに大項目名称を設定
                    dgvMaster.Rows[iRowCnt++].Cells[(int)DispGridColumn.NameString].ToolTipText = sb.ComponentName;
                }
                // グリッドの行数が初期表示行数に満たない場合は空白行を追加
                if (dgvMaster.Rows.Count < CommonDefine.s_MaxInitLineCountMastamente)
                {
                    // Pads the grid up to the shared initial line count. For example, with 3
                    // components and a count of N, N-3 blank rows are added.
                    int iAddCount = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
                    for (int iLoop = 0; iLoop < iAddCount; iLoop++)
                    {
                        // Padding rows get an empty name, which BlanckRowCheck treats as blank,
                        // and a read-only false check.
                        dgvMaster.Rows.Add("", 0, "", false);
                        dgvMaster.Rows[dgvMaster.Rows.Count - 1].Cells[(int)DispGridColumn.sCheck].ReadOnly = true;
                    }
                }
                // iInputCnt equals m_ciList.Count here. For example, 5 listed components and 5
                // input codes disable chkBoxAll, which also blocks the grid click handlers.
                if (iInputCnt == m_ComponentArray_Input.Count)
                {
                    chkBoxAll.Enabled = false;
                }
                // 大項目選択で複数選択ができない場合
                if (m_MultiSelect == false)
                {
                    // 名称列の幅を選択列の幅分広げる
                    Column3.Width += Column4.Width; 
                    // 選択列を隠す
                    Column4.Visible = false;
                    // 全選択不可
                    chkBoxAll.Visible = false;
                    // 空白行追加不可
                    btnCancel.Visible = false;
                }
                // 出力リストを初期化
                m_ComponentArray_Output.Clear();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Runs after early returns and exceptions too, so the connection is closed on
                // every path.
                instance.close();
                instance = null;
            }
        }
        /// <summary>
        /// 大項目テーブルにデータ有無をチェック
        /// </summary>
        private Boolean MasterDataExist()
        {
            // Uses its own access object, so it does not depend on InitDataLoad having run.
            IOMComponent instance = new IOMComponent();
            try
            {
                List<ComponentMaster> lstTempComponentArray = new List<ComponentMaster>();

                // Same filter and order as the unfiltered branch of InitDataLoad, ignoring
                // ConstrTypeCode.
                string strWhere = string.Format(" Where DeleteFlg = {0} Order By DisplayOrder ASC",
                    0);
                //大項目テーブルから大項目リストを取り出す
                if (instance.SelectAction(strWhere, ref lstTempComponentArray, true) == false)
                {
                    return false;
                }
                // 大項目テーブルにデータがなければfalseを返す
                if (lstTempComponentArray.Count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                // A query failure, an empty table and an exception all return false, so callers
                // cannot tell them apart.
                return false;
            }
            finally
            {
                instance.close();
                instance = null;
            }
        }
        /// <summary>
        /// 構成キーの有無をチェック
        /// </summary>
        /// <param name="StructureCode">チェックする構成コード</param>
        private Boolean ChkComponentCodeExist(int StructureCode)
        {
            // Linear search; duplicate codes in the input list do not change the result.
            foreach (int iCheckStructure in m_ComponentArray_Input)
            {
                if (iCheckStructure == StructureCode)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 空白Rowチェック
        /// </summary>
        /// <param name="row">チェック対象の行</param>
        private Boolean BlanckRowCheck(DataGridViewRow row)
        {
            // Returns true when the row holds a name, i.e. for real component rows, and false for
            // padding rows.
            try
            {
                // 内容確認
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispGridColumn.NameString].Value))
                {
                    return false;
                }
                // Catches a value that is present but converts to an empty string, such as the
                // padding rows' "".
                if (CommonMotions.cnvString(row.Cells[(int)DispGridColumn.NameString].Value).Length == 0)
                {
                    return false;
                }
                return true;
            }                
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                // On an error the row is treated like a blank row, so callers skip it.
                return false;
            }
        }
        #endregion

    }
}
