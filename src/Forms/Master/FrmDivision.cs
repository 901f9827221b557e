/*
 * Shows and edits the names stored in the division master for one division code in a grid, and
 * doubles as a picker that returns a chosen name code. The caller sets DivisionCode, and
 * optionally DialogUsed and EditLock, before the form loads. Load then fills the grid through
 * DispGridData, builds the title, and hides buttons and locks the grid for picker or locked use.
 * Edits, added rows and row moves set the shared m_bChengeAns flag, which guards closing and
 * deleting and is cleared after each reload. Saving numbers the rows and inserts or updates each
 * named row in one transaction, while deleting marks one row through the database layer (and, for
 * division code 3, the matching department expense rows) and then reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// フォーム定義
    /// </summary>
    public partial class FrmDivision : Form
    {
        // ロガー
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 列挙
        /// <summary>
        /// 表示用列クラス
        /// </summary>
        private enum DispColumn
        {
            /// <summary>№</summary>
            No = 0,
            /// <summary>名称コード</summary>
            NameCode,
            /// <summary>名称</summary>
            NameString,
            /// <summary>新規追加行Ｆｌｇ</summary>
            NewFlg
        }
        #endregion
        #region 定数
        /// <summary>最大行数</summary>
        private const int s_ListMaxLineCount = 53;
        #endregion

        #region メンバ
        /// <summary>変更内容回答</summary>
        bool m_bChengeAns = false;
        /// <summary>データ件数（初期表示）</summary>
        int m_initDataCount;
        /// <summary>種別保存情報</summary>
        int m_DivisionCode;
        /// <summary>コードフィルド</summary>
        int m_NameCode;
        /// <summary>ダイアログフラグ</summary>
        bool m_DialogFlg;
        /// <summary>編集ロック</summary>
        bool m_EditLock;
        /// <summary>登録結果</summary>
        bool m_bEntryOk;
        /// <summary>ヘルプフォーム</summary>
        FrmHelp helpfrm = null;
        #endregion

        #region プロパティ
        /// <summary>
        /// ダイアログのプロパティを設定
        /// </summary>
        public bool DialogUsed
        {
            // Setting this to true before the form is shown turns on picker mode: Load narrows the
            // form, hides every button but the end button and makes the grid read-only, and a
            // click on a row closes the form with that row's code in NameCode.
            set { m_DialogFlg = value; }
        }
        public  int DivisionCode
        {
            // Read by Load, the loaders, the save and delete paths and the help button, so it has
            // to be set before the form is shown; InitDataLoad also uses it as the index into
            // DivisionMaster.DivisionMasterCode for the title.
            get { return m_DivisionCode; }
            set { m_DivisionCode = value; }
        }
        public int NameCode
        {
            // In picker mode the caller reads the selected code here after the form closes; it
            // keeps whatever value was last set if the user closes without picking a row.
            get { return m_NameCode; }
            set { m_NameCode = value; }
        }
        public bool EditLock
        {
            // Read only once, in Load, so setting it after the form is shown has no effect on that
            // form.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        #endregion
        #region フォームイベント

        /// <summary>
        /// コンストラクター
        /// </summary>
        public FrmDivision()
        {
            // Only builds the controls; no data is read until the Load event, so the properties
            // can still be set after construction.
            InitializeComponent();
        }
        /// <summary>
        /// デストラクター
        /// </summary>
        ~FrmDivision()
        {
            // Runs on the finalizer thread; an exception from the forced collection is logged
            // rather than allowed to escape the finalizer.
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            return;
        }
        /// <summary>
        /// フォーム初期ロード
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void FrmDivision_Load(object sender, EventArgs e)
        {
            // Loads the grid and title first, so the resizing and button hiding below act on a
            // filled form; InitDataLoad reads m_DivisionCode, which must already be set.
            InitDataLoad();

            //選択か否かで表示を変える
            if (m_DialogFlg)
            {
                // Only the width is applied, because BoundsSpecified.Width is passed; in picker
                // mode the form becomes 40 pixels narrower.
                this.SetBounds(this.Left, this.Top, this.Width - 40, this.Height, BoundsSpecified.Width);
            }

            // Pins the maximized bounds to the current position and size, taken after the
            // picker-mode narrowing, so maximizing does not enlarge the form.
            this.MaximizedBounds = new System.Drawing.Rectangle(this.Left, this.Top, this.Width, this.Height);

            //選択モードの場合はボタンを表示しない
            ButtonVisble(this);

            //新規しか使用しないので、編集は機能無し。
            if (m_EditLock)
            {
                // Runs after ButtonVisble, so with EditLock set the buttons stay hidden and the
                // grid read-only even when picker mode is off.
                ExecReadOnly();
            }

        }
        /// <summary>
        /// 遷移時に実行
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void FrmDivision_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_bChengeAns is true after any unsaved edit, added row or moved row; answering No
            // cancels this close whichever way it was started.
            if ((m_bChengeAns) && (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
            {
                e.Cancel = true;
                return;
            }

            //エクセプレス終了
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// キーダウンイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void FrmDivision_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees every key before the grid does; any key pressed
            // while the grid has focus may append a new row through GridLastLine.
            if (this.ActiveControl.Name.Equals("dgvMaster"))
            {
                GridLastLine();
                return;
            }
        }

        #endregion

        #region コントロールイベント
        /// <summary>
        /// 終了ボタン ｸﾘｯｸｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Close goes through FrmDivision_FormClosing, so unsaved changes are still confirmed
            // there.
            Close();
        }
        #endregion

        #region グリッドイベント
        /// <summary>
        /// 行データ初期化
        /// </summary>
        /// <param name="iIndex">行インデックス</param>
        /// <param name="bfront">0：前に追加 1：後ろに追加</param> 
        private void SetRowClearData(int iIndex, bool bfront = true)
        {
            //No
            dgvMaster[(int)DispColumn.No, iIndex].Value = "0";

            //Code
            dgvMaster[(int)DispColumn.NameCode, iIndex].Value = "";

            // 終了行の名称項目はクリア
            dgvMaster[(int)DispColumn.NameString, iIndex].Value = "";

            //追加行Ｆｌｇ
            dgvMaster[(int)DispColumn.NewFlg, iIndex].Value = "1";
        }
        /// <summary>
        /// 行番を振りなおす
        /// </summary>
        private void LineReNumbering()
        {
            // Visible rows with a non-empty name get 1, 2, 3 in grid order and hidden named rows
            // get 0. Rows whose name is null or empty, such as padding rows and the cleared last
            // row, keep their number. Example: names A, hidden B and C are numbered 1, 0 and 2.
            int iLine = 1;
            foreach (DataGridViewRow dvRow in dgvMaster.Rows)
            {
                // 最終行は除く
                if (!CommonMotions.chkObjectIsNull(dvRow.Cells[(int)DispColumn.NameString].Value) &&
                    (CommonMotions.cnvString(dvRow.Cells[(int)DispColumn.NameString].Value).Length != 0))
                {
                    if (dvRow.Visible)
                    {
                        dvRow.Cells[(int)DispColumn.No].Value = (iLine++).ToString();
                    }
                    else
                    {
                        dvRow.Cells[(int)DispColumn.No].Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// 追加ボタン ｸﾘｯｸｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnLineEntry_Click(object sender, EventArgs e)
        {
            // With an empty grid there is no current row to place the new one against, so a plain
            // confirmation is used and the row goes at index 0.
            if (dgvMaster.Rows.Count == 0)
            {
                //最初の行追加時
                if (MessageBox.Show("行を追加します", "追加確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return;
                }

                dgvMaster.Rows.Add();
                // SetRowClearData sets No to 0, the code and name to empty strings and NewFlg to
                // 1; the blank code is what makes DivisionMasterDataEntry give the row a new code
                // when it is saved.
                SetRowClearData(0);

                //No再計算
                LineReNumbering();

                //更新チェック
                valueChange(sender, e);

                //グリッドへフォーカス移動
                dgvMaster.Focus();
            }
            else
            {
                // カスタムメッセージボックス表示
                DialogResult result;

                // The custom box relabels the standard results: No means insert before the current
                // row, Yes means insert after it, and Cancel leaves the grid untouched.
                var box = new CustomControls.BtnTextCustomMessageBox();
                box.ButtonText.No = "前へ追加";
                box.ButtonText.Yes = "後へ追加";
                box.ButtonText.Cancel = "キャンセル";
                result = box.Show("行の前・後を選択してください。", "追加確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

                if (result == DialogResult.Cancel) { return; }

                // In every branch below, iPos ends up as the index of the newly inserted row.
                int iPos = dgvMaster.CurrentRow.Index;
                // On the last row, adding after it appends with Rows.Add and moves iPos to the new
                // last index, while adding before it inserts at iPos, which pushes the current row
                // down.
                if (iPos == (dgvMaster.RowCount - 1))
                {
                    //最終行選択時
                    if (result == DialogResult.No)
                    {
                        dgvMaster.Rows.Insert(iPos);
                    }
                    else if (result == DialogResult.Yes)
                    {
                        dgvMaster.Rows.Add();
                        iPos = dgvMaster.RowCount - 1;
                    }
                }
                else
                {
                    // Elsewhere, adding after means inserting at the next index. Example: with row
                    // 4 current, Yes inserts at 5, while No inserts at 4 and pushes the current
                    // row to 5.
                    if (result == DialogResult.Yes)
                    {
                        iPos++;
                    }

                    dgvMaster.Rows.Insert(iPos);
                }

                // Clears the inserted row and flags it new; the row is passed with bfront true
                // when it is the grid's last row.
                if (iPos + 1 >= dgvMaster.Rows.Count)
                {
                    SetRowClearData(iPos);
                }
                else
                {
                    SetRowClearData(iPos, false);
                }

                //No再計算
                LineReNumbering();

                //更新チェック
                valueChange(sender, e);

                //グリッドへフォーカス移動
                dgvMaster.Focus();
            }
        }
        /// <summary>
        /// 変更時に回答クリアーイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void valueChange(object sender, EventArgs e)
        {
            //更新チェック
            m_bChengeAns = true;
        }
        /// <summary>
        /// DataGridView dgvMaster 列セル値チェンジイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report a row or column index of -1, and indexing Rows or Cells with -1
            // would throw.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // A null value neither marks the grid changed nor sets a tooltip; programmatic writes
            // such as the empty strings from SetRowClearData are not null, so they do mark it
            // changed.
            if (CommonMotions.chkObjectIsNull(this.dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
            {
                return;
            }

            CustomControls.DataGridViewEX hDgv = (CustomControls.DataGridViewEX)sender;
            // The tooltip mirrors the new cell text, so long names cut off by the column width can
            // still be read.
            this.dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = CommonMotions.cnvString(hDgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            // Because this also fires for values written by code, the loaders clear m_bChengeAns
            // again after filling the grid.
            m_bChengeAns = true;
        }
        /// <summary>
        /// DataGridView dgvMaster セルクリックイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A single click acts like a double click, so in picker mode one click picks the row.
            dgvMaster_CellDoubleClick(sender, e);
        }
        /// <summary>
        /// DataGridView dgvMaster セルダブルクリックイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //選択モード以外は何もしない
            if (!m_DialogFlg)
            {
                return;
            }

            // Row index -1 is the column header.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Reads the code through cnvInt from the current row, which the click has made
            // current, rather than from e.RowIndex; the hidden code column holds the value loaded
            // from the database.
            m_NameCode = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameCode].Value);
            // The close still passes through FrmDivision_FormClosing; the caller then reads the
            // NameCode property.
            Close();
        }
        #endregion

        #region ボタンイベント
        /// <summary>
        /// 削除ボタン ｸﾘｯｸｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            // dtb接続オブジェクト
            IOMDivision dtbMaster = new IOMDivision();

            // ﾄﾗﾝｻﾞｸｼｮﾝ用
            IOMDepartmentExpenses dtbDepExpenses = new IOMDepartmentExpenses();

            try
            {
                // Returns without asking anything when chkCellBlank reports the current row's name
                // as blank.
                if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[((int)DispColumn.NameString)].Value)) return;

                // 削除後の再表示で未登録の変更は破棄されるため確認する
                if (m_bChengeAns && MessageBox.Show("データに変更があります、登録せずに削除してよろしいでしょうか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }

                if (MessageBox.Show("選択した行データを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return;
                }

                // Remembers the top visible row, so the view can be scrolled back after
                // DispGridData rebuilds the grid.
                int iIdx = dgvMaster.FirstDisplayedScrollingRowIndex;

                //ここから削除処理
                dtbMaster.connect();
                // Each database object opens its own connection and transaction; both are
                // committed only after every step has succeeded, and both are closed in finally
                // whatever the outcome.
                dtbMaster.beginTran();

                dtbDepExpenses.connect();
                dtbDepExpenses.beginTran();
                
                //明示的に指定ください。
                int iNameCode = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameCode].Value);
                // UpdateFeild is given the division code and the row's name code to locate the
                // master row; on failure the master transaction is rolled back and the grid is not
                // reloaded.
                if (!dtbMaster.UpdateFeild(m_DivisionCode, iNameCode, 4, 1))
                {
                    dtbMaster.rollback();
                    MessageBox.Show("経費名称：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 経費の場合は、部署経費マスタも更新
                if (m_DivisionCode == 3)
                {
                    // Marks as deleted, stamped with the current time, every department expense
                    // row with the same name code whose ExpensesPeriod is at or after
                    // CommonMotions.GetPeriodYear(); rows of earlier periods are left as they are.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Update departmentexpensesmaster");
                    sb.AppendFormat(" Set DeleteFlg = {0}, UpdateDate = NOW()", 1);
                    sb.AppendFormat(" Where ExpensesPeriod >= {0}", CommonMotions.GetPeriodYear());
                    sb.AppendFormat(" And NameCode = {0}", iNameCode);
                    if (!dtbDepExpenses.ExecuteNonQuery(sb.ToString()))
                    {
                        // A failure here undoes both the master change and this update, since
                        // neither has been committed yet.
                        dtbMaster.rollback();

                        dtbDepExpenses.rollback();

                        MessageBox.Show("部署経費マスタ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                dtbMaster.commit();
                dtbDepExpenses.commit();
                //Messageクリア代わり
                CommonMotions.RemoveEndMessage($"{this.lblTitle.Text}データ行");


                // The reload rebuilds the grid from the rows of this division with DeleteFlg 0 and
                // discards any unsaved edits, which is why those were confirmed above.
                if (!DispGridData())
                {
                    return;
                }

                // Restores the scroll position and clears the change flag that the reload's own
                // cell writes have set.
                dgvMaster.FirstDisplayedScrollingRowIndex = iIdx;
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dtbMaster.close();
                dtbMaster = null;

                dtbDepExpenses.close();
                dtbDepExpenses = null;
            }
        }
        /// <summary>
        /// 登録ボタン ｸﾘｯｸｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // Rows.Count is 0 only before any row exists, since DispGridData always leaves at
            // least the cleared last row.
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }

            try
            {
                //全行の入力内容を抽出、正常な行のみ登録対象とする
                if (!DispFeildCheck())
                {
                    return;
                }

                // Validation runs before this confirmation, so a failed check shows its own
                // message and colors the bad cells without asking.
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // Saved before the reload so the view can be scrolled back, as in the delete path.
                int iIdx = dgvMaster.FirstDisplayedScrollingRowIndex;

                //ここから登録処理
                DivisionMasterDataEntry();
                // DivisionMasterDataEntry reports through m_bEntryOk instead of a return value; on
                // failure it has already shown a message or logged the error, so nothing more is
                // done here.
                if (!m_bEntryOk)
                {
                    return;
                }
                CommonMotions.EntryEndMessage($"{this.lblTitle.Text}データ");

                // The reload numbers rows from 1 again and its cell writes set m_bChengeAns, so
                // the flag is cleared only after it.
                if (!DispGridData())
                {
                    return;
                }

                dgvMaster.FirstDisplayedScrollingRowIndex = iIdx;
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 上へ移動ボタン ｸﾘｯｸｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                // There is no row above the first one to swap with.
                if (dgvMaster.CurrentRow.Index == 0)
                {
                    return;
                }

                int iPos = dgvMaster.CurrentRow.Index;
                if (iPos == 0)
                {
                    return;
                }

                // Stops when the row above has a null name, as the padding rows added by
                // DispGridData do.
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[iPos - 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                // After the move the new order is unsaved, so the change flag is set; it is
                // written as DisplayOrder only when the rows are renumbered on the next save.
                dgvMaster.GridRowUpAction(1, 3);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 下へ移動ボタン ｸﾘｯｸｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                // The last row has nothing below it.
                if (dgvMaster.CurrentRow.Index + 1 == dgvMaster.Rows.Count)
                {
                    return;
                }

                int iPos = dgvMaster.CurrentRow.Index;
                // The row below must have a non-null, non-empty name, so a row is never swapped
                // with a padding row or the cleared last row.
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[iPos + 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                if (CommonMotions.cnvString(dgvMaster.Rows[iPos + 1].Cells[(int)DispColumn.NameString].Value).Length == 0)
                {
                    return;
                }

                dgvMaster.GridRowDownAction(1, 3);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 処理エンター
        /// <summary>
        /// DataGridView dgvMaster セルエンター イベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                CustomControls.DataGridViewEX hDgv = (CustomControls.DataGridViewEX)sender;

                //読み取り専用なら何もしない
                if (hDgv.CurrentCell.ReadOnly)
                {
                    return;
                }

                //１列目か否かで入力モードを変える
                if (hDgv.Columns[e.ColumnIndex].Name.Equals("Column3"))
                {
                    hDgv.ImeMode = ImeMode.On;
                }
                else
                {
                    hDgv.ImeMode = ImeMode.Disable;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region メソッド
        #region 初期表示
        /// <summary>
        /// 初期データの読み込み
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                //初期表示
                dgvMaster.Rows.Clear();

                // Fills the grid before the title is built, so a failure in the title lookup still
                // leaves the data shown.
                DispGridData();

                lblTitle.Text = "";
                for (int i = 0; i < DivisionMaster.DivisionMasterCode[m_DivisionCode].Length; i++)
                {
                    if (i != 0)
                    {
                        lblTitle.Text += "　";
                    }
                    lblTitle.Text += DivisionMaster.DivisionMasterCode[m_DivisionCode].Substring(i, 1);
                }
                //変更エラー出ないように
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #region チェック
        /// <summary>
        /// 表示情報に入力不備がないか確認をする
        /// </summary>
        /// <returns>True:不備なし False:不備あり</returns>
        private bool DispFeildCheck()
        {
            // bRslt starts true and each named row's result is ANDed into it, so every row is
            // checked and colored instead of stopping at the first error.
            bool bRslt = true;
            bool bRsltLoop;

            try
            {
                foreach (DataGridViewRow dvRow in dgvMaster.Rows)
                {
                    bRsltLoop = true;

                    // Rows with a null or empty name are skipped, so padding rows and the cleared
                    // last row never fail the check.
                    if (!CommonMotions.chkObjectIsNull(dvRow.Cells[((int)DispColumn.NameString)].Value) && (CommonMotions.cnvString(dvRow.Cells[(int)DispColumn.NameString].Value).Length != 0))
                    {
                        // Each name is checked by chkStringLength against the limit 100, and
                        // chgBackColor then sets the cell's color from that result.
                        bRsltLoop = CommonMotions.chkStringLength(dvRow.Cells[((int)DispColumn.NameString)].Value.ToString(), 100, false);
                        CommonMotions.chgBackColor(dvRow.Cells[((int)DispColumn.NameString)], bRsltLoop, false);
                        bRslt &= bRsltLoop;
                    }
                }

                if (!bRslt)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return bRslt;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception counts as a failed check, so the save does not go ahead.
                return false;
            }
        }
        #endregion
        #region 登録処理
        /// <summary>
        /// データの登録
        /// </summary>
        private void DivisionMasterDataEntry()
        {
            IOMDivision dtbDivisionMaster = new IOMDivision();
            // Cleared first, so every early return and every exception leaves the caller seeing a
            // failed save.
            m_bEntryOk = false;

            try
            {
                // The first pass numbers every row whose name is not null, including the
                // empty-named cleared last row, and skips padding rows whose cells were never set.
                // An empty-named row between named ones still takes a number, so names A, empty
                // and B get 1, 2 and 3 and are saved with DisplayOrder 1 and 3.
                int iIdx = 0;

                //表示桁の確認
                foreach (DataGridViewRow dvRow in dgvMaster.Rows)
                {
                    if (!CommonMotions.chkObjectIsNull(dvRow.Cells[((int)DispColumn.NameString)].Value))
                    {
                        dvRow.Cells[((int)DispColumn.No)].Value = (++iIdx).ToString();
                    }
                }

                // One transaction covers every row, and a failed select, insert or update rolls
                // all of them back.
                dtbDivisionMaster.connect();
                dtbDivisionMaster.beginTran();

                foreach (DataGridViewRow dvRow in dgvMaster.Rows)
                {
                    // The second pass saves only rows with a non-empty name.
                    if (!CommonMotions.chkObjectIsNull(dvRow.Cells[((int)DispColumn.NameString)].Value) && (CommonMotions.cnvString(dvRow.Cells[(int)DispColumn.NameString].Value).Length != 0))
                    {
                        DivisionMaster dataModel = new DivisionMaster();

                        dataModel.DivisionCode = m_DivisionCode;
                        dataModel.NameString   = CommonMotions.cnvString(dvRow.Cells[(int)DispColumn.NameString].Value);
                        dataModel.DisplayOrder = CommonMotions.cnvInt(dvRow.Cells[(int)DispColumn.No].Value);
                        dataModel.DeleteFlg = 0;

                        //キーが空で始まっている。
                        if (CommonMotions.chkCellBlank(dvRow.Cells[((int)DispColumn.NameCode)].Value))
                        {
                            //一番最初の登録
                            string sQueryString = dtbDivisionMaster.CreatePrimarykeyString(m_DivisionCode, 0);
                            // A blank code marks a row that has not been saved yet; it gets the
                            // result of SelectMaxCategoryHistoryCount for this division's key plus
                            // one. Rows are saved in grid order, so each new row's query runs
                            // after the insert of the rows before it.
                            dataModel.NameCode  = dtbDivisionMaster.SelectMaxCategoryHistoryCount(sQueryString) + 1;
                        }
                        else
                        {
                            // Rows that are already saved keep the code loaded from the database
                            // in the hidden code column.
                            dataModel.NameCode = CommonMotions.cnvInt(dvRow.Cells[(int)DispColumn.NameCode].Value);
                        }

                        dataModel.DisplayOrder = CommonMotions.cnvInt(dvRow.Cells[(int)DispColumn.No].Value);
                        dataModel.NameString = CommonMotions.cnvString(dvRow.Cells[(int)DispColumn.NameString].Value);

                        //存在確認
                        string sQueryStringData = dtbDivisionMaster.CreatePrimarykeyString(dataModel.DivisionCode, dataModel.NameCode);
                        List<DivisionMaster> csvData = new List<DivisionMaster>();

                        // Looks the row up by division code and name code to decide between insert
                        // and update.
                        if (!dtbDivisionMaster.SelectAction(sQueryStringData, ref csvData))
                        {
                            dtbDivisionMaster.rollback();
                            MessageBox.Show("登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        //データ用意
                        if (csvData.Count == 0)
                        {
                            csvData.Clear();
                            csvData.Add(dataModel);

                            // An empty result means the key is new, so the model is inserted;
                            // otherwise the existing row is updated from the same model.
                            if (!dtbDivisionMaster.InsertAction(csvData))
                            {
                                dtbDivisionMaster.rollback();
                                MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        else
                        {
                            if (!dtbDivisionMaster.UpdateAction(sQueryStringData, dataModel))
                            {
                                dtbDivisionMaster.rollback();
                                MessageBox.Show("更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                }
                // m_bEntryOk becomes true only after the commit; an exception before that point is
                // only logged and leaves it false.
                dtbDivisionMaster.commit();
                m_bEntryOk = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closes the connection on every path, including the early returns after a
                // rollback.
                dtbDivisionMaster.close();
                dtbDivisionMaster = null;
            }
        }
        #endregion

        #region フォーム表示情報作成

        /// <summary>
        /// データベースから情報を表示
        /// </summary>
        /// <returns>True:正常終了 False:エラー発生</returns>
        private bool DispGridData()
        {
            //ＤＢ接続オブジェクト
            IOMDivision dtbMaster = new IOMDivision();
            List<DivisionMaster> datamodel = new List<DivisionMaster>();

            try
            {
                // Every reload starts from an empty grid, so unsaved edits are lost.
                dgvMaster.Rows.Clear();

                //ＳＱＬ文作成
                StringBuilder sb = new StringBuilder();
                // Only rows of this division that are not flagged deleted are read, in stored
                // display order.
                sb.AppendFormat(" Where DivisionCode = {0}", m_DivisionCode);
                sb.AppendFormat(" And DeleteFlg = {0}", 0);
                sb.Append(" Order By DisplayOrder ASC");

                //対象選択
                if (!dtbMaster.SelectAction(sb.ToString(), ref datamodel, true))
                {
                    return false;
                }

                int iIndex = 0;
                //表示用データベースからのデータ作成
                foreach (DivisionMaster dataMod in datamodel)
                {
                    // Each row gets its position as number, the stored code, the name and 0 in the
                    // hidden NewFlg column; the name also becomes the cell's tooltip.
                    dgvMaster.Rows.Add((iIndex + 1), dataMod.NameCode, dataMod.NameString.ToString(), 0);
                    dgvMaster.Rows[iIndex++].Cells[(int)DispColumn.NameString].ToolTipText = dataMod.NameString.ToString();
                }

                //表示row調整用
                LineReNumbering();

                // Pads with empty rows up to CommonDefine.s_MaxInitLineCountMastamente. With a
                // limit of 10 and 3 records, 7 empty rows are added, and with the last row below
                // that makes 11 rows. With more records than the limit, no padding is added.
                if (dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
                {
                    int iRow = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;

                    for (int iLoop = 0; iLoop < iRow; iLoop++)
                    {
                        //Rowを挿入
                        dgvMaster.Rows.Add();
                    }
                }

                //最終行を追加
                dgvMaster.Rows.Add();
                // The last row is always added after the padding and cleared by SetRowClearData;
                // those writes raise CellValueChanged and set m_bChengeAns, which each caller
                // clears after the reload.
                SetRowClearData(dgvMaster.Rows.Count - 1);

                m_initDataCount = datamodel.Count;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Also runs after the early return inside the try, so the connection is closed on
                // every path.
                dtbMaster.close();
                dtbMaster = null;
            }
            return true;
        }
        #endregion
        #region プライベート

        /// <summary>
        /// ボタン表示・非表示
        /// </summary>
        private void ButtonVisble(Control Parent)
        {
            bool bVisible;

            // Picker mode hides the buttons and makes the grid read-only; otherwise the buttons
            // are shown and the grid is editable.
            if (m_DialogFlg)
            {
                bVisible = false;
            }
            else
            {
                bVisible = true;
            }

            foreach (Control ctl in Parent.Controls)
            {
                // The exact-type test matches only plain Button controls that are direct children
                // of Parent. The end button always stays visible so the form can be closed, while
                // the help button is also a plain Button and is hidden in picker mode.
                if (ctl.GetType().Equals(typeof(Button)) && !ctl.Name.Equals(btnEnd.Name))
                {
                    ctl.Visible = bVisible;
                }
            }

            //選択モードの場合は、読み取り専用とする
            dgvMaster.ReadOnly = m_DialogFlg;
        }

        /// <summary>
        /// 項目移動時最終行に改行確認
        /// </summary>
        private void GridLastLine()
        {
            //最終行の最後の項目か否かを確認
            if ((dgvMaster.CurrentCell.RowIndex == (dgvMaster.Rows.Count - 1)) &&
                (dgvMaster.CurrentCell.ColumnIndex == ((int)DispColumn.NameString)))
            {
                //最終行を追加
                dgvMaster.Rows.Add();
                // Reached when the current cell is the name cell of the last row. A new cleared
                // row is appended, so moving on from the last name always has a row to go to, and
                // LineReNumbering numbers that row only once a name is typed.
                SetRowClearData(dgvMaster.Rows.Count - 1);

                //No再計算
                LineReNumbering();
            }
        }

        /// <summary>
        /// 読み取り専用
        /// </summary>
        private void ExecReadOnly()
        {
            try
            {
                foreach (Control ctl in Controls)
                {
                    // Same hiding rule as ButtonVisble, applied to this form's direct children
                    // whether or not picker mode is on.
                    if (ctl.GetType().Equals(typeof(Button)) && !ctl.Name.Equals(btnEnd.Name))
                    {
                        ctl.Visible = false;
                    }
                }
                dgvMaster.ReadOnly = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #endregion

        #region ヘルプ
        /// <summary>
        /// ヘルプ画面呼び出し
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window is open at a time; helpfrm is cleared again when that
                // window closes.
                if (helpfrm != null)
                {
                    return;
                }
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                // ProcessNo is set for division codes 1 and 3 only; for other codes FrmHelp keeps
                // its own value.
                switch (m_DivisionCode)
                {
                    case 1:
                        helpfrm.ProcessNo = 125;
                        break;
                    case 3:
                        helpfrm.ProcessNo = 126;
                        break;
                    default:
                        break;
                }
                // Shown modeless with this form as owner, so both forms stay usable.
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
        /// ヘルプ画面が閉じられた時のイベント
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and clearing the field lets the help button open a new window, and
                // Activate brings this form back to the front.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

    }
}
