/*
 * Lists the unit master records from the database in a grid, lets the user add, reorder, rename
 * and delete them, and writes the grid back in one transaction. Load calls InitDataLoad, which
 * fills the grid through DispGridData. Edits, row inserts and ▲/▼ moves set the shared change flag
 * m_bChengeAns, which FormClosing and the delete handler check before any edits are discarded.
 * Saving runs DispFeildCheck, then UnitMasterDataEntry, then DispGridData to reload, and then
 * restores the scroll position. When DialogUsed is set before the form loads, the form works as a
 * read-only picker: the buttons other than 終了 are hidden, and a click on a row stores its key and
 * name for UnitKey and UnitName and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using System.Collections.Generic;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// 単位マスタ画面
    /// </summary>
    public partial class FrmUnitMaster : Form
    {
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>一覧表示最大行数</summary>
        private const int s_ListMaxLineCount = 53; 

        /// <summary>カラム名定義</summary>
        private enum DispColumn
        {
            /// <summary>No</summary>
            DisplayOrder = 0,

            /// <summary>単位キー</summary>
            UnitKey,

            /// <summary>単位名称</summary>
            NameString,
        }

        /// <summary>変更有無フラグ</summary>
        bool m_bChengeAns = false;
        /// <summary>初期表示データ件数</summary>
        private int m_initDataCount;
        /// <summary>ダイアログ使用フラグ</summary>
        bool m_DialogFlg = false;
        /// <summary>ダイアログ使用時の単位キー値</summary>
        private int m_UnitKey = 0;
        /// <summary>ダイアログ使用時の単位名称</summary>
        private string m_UnitName = string.Empty;
        /// <summary>終了フラグ</summary>
        bool m_EndButton = false;
        /// <summary>使用可否</summary>
        private bool m_EditLock = false;
        /// <summary>ヘルプ画面用フォーム</summary>
        private FrmHelp helpfrm = null;

        /// <summary>ダイアログ使用プロパティ</summary>
        public bool DialogUsed
        {
            // Only has an effect if set before the form is shown, because Load reads the flag once
            // to narrow the form, hide the buttons and make the grid read-only.
            set
            {
                this.m_DialogFlg = value;
            }
        }

        /// <summary>単位名称プロパティ</summary>
        public string UnitName
        {
            get
            {
                // Empty until a row is clicked in dialog mode, so it stays empty if the user
                // closes the picker without choosing a row.
                return this.m_UnitName;
            }
        }

        /// <summary>単位キープロパティ</summary>
        public int UnitKey
        {
            get
            {
                // Zero until a row is clicked in dialog mode; read by the caller after the form
                // has closed.
                return this.m_UnitKey;
            }
        }
        

        /// <summary>使用可否判定プロパティ</summary>
        public bool EditLock
        {
            get { return this.m_EditLock; }
            // Only takes effect if set before Load, which calls ExecReadOnly when the value is
            // true.
            set { this.m_EditLock = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmUnitMaster()
        {
            // Creates the controls and wires every event handler; no data is read until the Load
            // event.
            InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmUnitMaster()
        {
            try
            {
                // Requests a full garbage collection from the finalizer; any exception is logged
                // and swallowed so that it cannot escape the finalizer thread.
                GC.Collect();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", 
                    CommonMotions.GetMethodName(),
                    err.Message);
            }
        }

        #region イベント

        /// <summary>
        /// 画面終了時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void FrmUnitMaster_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When m_EndButton is true the close goes ahead with no prompt and without calling
            // ClsExcute.BackProcess.
            if (this.m_EndButton)
            {
                return;
            }

            // Unsaved edits are pending. Answering No cancels the close and keeps the grid as it
            // is; Yes falls through and focus returns to the parent screen.
            if (m_bChengeAns)
            {
                if (MessageBox.Show(
                    "データに変更があります、登録せずに終了してよろしいでしょうか？",
                    "終了確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning)
                    == DialogResult.No)
                { 
                    e.Cancel = true;
                    return;
                }
            }

            // 親画面にフォーカスを戻す
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// 終了ボタン押下時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the unsaved-change prompt also applies here; in dialog
            // mode this is also how a row pick ends the form.
            Close();
        }

        /// <summary>
        /// 画面表示時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void FrmUnitMaster_Load(object sender, EventArgs e)
        {
            // Data is loaded before the buttons are hidden and the grid is locked, so the grid is
            // filled even when the form opens in dialog or read-only mode.
            InitDataLoad();

            if (this.m_DialogFlg)
            {
                // Only the width changes, because BoundsSpecified.Width makes SetBounds ignore the
                // other arguments; the form is 40 pixels narrower, which cuts into the ▲/▼ and
                // help buttons placed at x 653 and beyond.
                this.SetBounds(
                    this.Left,
                    this.Top,
                    this.Width - 40,
                    this.Height,
                    BoundsSpecified.Width);
            }

            // Pins the maximized bounds to the current position and size, taken after any
            // narrowing done above.
            this.MaximizedBounds = new Rectangle(
                this.Left, 
                this.Top, 
                this.Width, 
                this.Height);

            // ButtonVisble runs after InitDataLoad, so the read-only switch for dialog mode does
            // not affect loading.
            this.ButtonVisble(this);

            // Applied last, so EditLock hides the buttons and locks the grid even when dialog mode
            // is off.
            if (m_EditLock)
            {
                // 読み取り専用
                this.ExecReadOnly();
            }
        }
    

        /// <summary>
        /// データ消去時の描画処理
        /// </summary>
        /// <param name="iIndex">削除対象行</param>
        private void SetRowClearData(int iIndex)
        {
            // All three cells are set to empty strings; the empty key cell is what
            // UnitMasterDataEntry checks with chkCellBlank before giving the row a new key.
            this.dgvMaster[(int)DispColumn.UnitKey, iIndex].Value = "";     // 単位キー
            this.dgvMaster[(int)DispColumn.DisplayOrder, iIndex].Value = "";     // 表示順
            this.dgvMaster[(int)DispColumn.NameString, iIndex].Value = "";     // 名称
        }

        /// <summary>
        /// 行No採番処理
        /// </summary>
        private void LineReNumbering()
        {
            // Numbers the visible rows 1, 2, 3 in grid order and writes 0 into hidden rows; for
            // example, rows that are visible, hidden and visible get 1, 0 and 2. Rows without a
            // name are numbered too.
            int no = 1;
            foreach (DataGridViewRow row in this.dgvMaster.Rows)
            {
                if (row.Visible)
                {
                    row.Cells[(int)DispColumn.DisplayOrder].Value = (no++).ToString();
                }
                else
                {
                    row.Cells[(int)DispColumn.DisplayOrder].Value = "0";
                }
            }
        }

        /// <summary>
        /// 追加ボタン押下処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnLineEntry_Click(object sender, EventArgs e)
        {

            // An empty grid has no current row to insert before or after, so a plain OK/Cancel
            // prompt is shown and row 0 is added.
            if (this.dgvMaster.Rows.Count == 0)
            {
                if (MessageBox.Show(
                    "行を追加します",
                    "追加確認",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Information
                    ) == DialogResult.Cancel)
                {
                    // キャンセルしたら終了
                    return;
                }

                //行挿入
                this.dgvMaster.Rows.Add();

                // 行の初期化処理
                SetRowClearData(0);

                //No数字を振り直す
                LineReNumbering();

                //値変更
                valueChange(sender, e);

                this.dgvMaster.Focus();
                return;
            }

            // The custom box relabels its buttons: No means insert before the current row and Yes
            // means insert after it.
            ProcessManagement.Forms.CustomControls.BtnTextCustomMessageBox messageBox
                = new CustomControls.BtnTextCustomMessageBox();
            messageBox.ButtonText.No = "前へ追加";
            messageBox.ButtonText.Yes = "後へ追加";
            messageBox.ButtonText.Cancel = "キャンセル";
            DialogResult result = messageBox.Show("行の前・後を選択してください。",
                                                  "追加確認",
                                                  MessageBoxButtons.YesNoCancel,
                                                  MessageBoxIcon.Information);

            if (result == DialogResult.Cancel)
            {
                // キャンセルしたら終了
                return;
            }

            // index ends up as the position of the new row; for example, if the current row is 4
            // of 10 and 後へ追加 is chosen, index becomes 5 and the new row goes between the old rows
            // 4 and 5.
            int index = this.dgvMaster.CurrentRow.Index;

            //最後の行なら末尾に追加　それ以外は該当行に追加
            if (index == this.dgvMaster.RowCount - 1)
            {
                if (result == DialogResult.No)
                {
                    // Inserting at the last index pushes the current last row down, so the new row
                    // lands in front of it.
                    this.dgvMaster.Rows.Insert(index);
                }
                else if (result == DialogResult.Yes)
                {
                    this.dgvMaster.Rows.Add();
                    // Appending uses Add, and index then moves to the new last position so that
                    // the correct row is cleared below.
                    index = this.dgvMaster.RowCount - 1;
                }
            }
            else
            {
                if (result == DialogResult.Yes)
                {
                    // Adding after the current row shifts the target one place down; adding before
                    // it keeps the current index.
                    index += 1;
                }

                //行挿入
                this.dgvMaster.Rows.Insert(index);
            }


            // 行の初期化処理
            SetRowClearData(index);

            //No数字を振り直す
            LineReNumbering();

            //値変更
            valueChange(sender, e);

            this.dgvMaster.Focus();

        }

        /// <summary>
        /// 値変更処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void valueChange(object sender, EventArgs e)
        {
            // Marks the grid as changed, so that closing or deleting asks before the new row is
            // discarded.
            m_bChengeAns = true;
        }

        /// <summary>
        /// グリッドの値変更イベント処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 indexes and are ignored.
            if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
            {
                return;
            }

            // Null values get no tooltip and do not mark the grid as changed.
            if (this.dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;
            }
            
            // The full cell text becomes the tooltip, so names wider than the 500-pixel column can
            // still be read.
            this.dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText =
                CommonMotions.cnvString(((DataGridViewEX)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            m_bChengeAns = true;
        }

        /// <summary>
        /// 行削除ボタン押下処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            // Deletes only the current row's record straight from the database and then reloads
            // the whole grid from the table, which is why pending edits need the extra
            // confirmation below.
            IOMUnit ioMUnit = new IOMUnit();

            try
            {
                // Rows with a blank name, such as padding or input rows, are skipped with no
                // message, and the database is not touched.
                if (CommonMotions.chkCellBlank(this.dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                // 削除後の再表示で未登録の変更は破棄されるため確認する
                if (m_bChengeAns && MessageBox.Show(
                    "データに変更があります、登録せずに削除してよろしいでしょうか？",
                    "削除確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning
                    ) != DialogResult.Yes)
                {
                    return;
                }

                if (MessageBox.Show(
                    "選択した行データを削除します。",
                    "削除確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information
                    ) != DialogResult.Yes)
                {
                    return;
                }

                // The scroll position is saved before the reload so the user stays at the same
                // part of the list.
                int displayStartLineno = this.dgvMaster.FirstDisplayedScrollingRowIndex;

                //接続開始
                ioMUnit.connect();

                //トランザクション開始
                ioMUnit.beginTran();

                // The hidden key column identifies the record; the name does not take part in the
                // condition.
                string sWhere = ioMUnit.CreatePrimarykeyString(
                    CommonMotions.cnvInt(this.dgvMaster.CurrentRow.Cells[(int)DispColumn.UnitKey].Value));

                if (!ioMUnit.DeleteAction(sWhere))
                {
                    // The failed delete is rolled back before the message is shown; the finally
                    // block still closes the connection.
                    ioMUnit.rollback();
                    MessageBox.Show("削除に失敗しました。",
                                    "削除エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }

                 //正常終了
                ioMUnit.commit();

                 // 終了メッセージ
                CommonMotions.RemoveEndMessage("単位登録データ行");


                // The reload renumbers the rows on screen only; the stored DisplayOrder values
                // keep the gap left by the deleted row until the next save writes the grid back.
                if (!DispGridData())
                {
                    return;
                }

                // Restores the saved scroll position and clears the change flag, because the
                // reload has replaced every row with stored data.
                this.dgvMaster.FirstDisplayedScrollingRowIndex = displayStartLineno;
                m_bChengeAns = false;                
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
            }
            finally
            {
                //DB切断
                ioMUnit.close();
                ioMUnit = null;
            }

        }

        /// <summary>
        /// データ登録ボタン押下処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {

            // Save runs in steps: validate the names, confirm, write every named row in one
            // transaction, then reload from the database.
            try
            {
                //入力チェック
                if (!DispFeildCheck())
                {
                    return;
                }

                if (MessageBox.Show(
                    "表示中のデータを登録します。",
                    "登録確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                    ) != DialogResult.Yes)
                {
                    return;
                }

                // The scroll position is saved before the reload and restored after it.
                int displayStartLineno = this.dgvMaster.FirstDisplayedScrollingRowIndex;

                //DB登録
                if (UnitMasterDataEntry())
                {
                    // 終了メッセージ
                    CommonMotions.EntryEndMessage("単位登録データ");
                }

                // The grid is reloaded whether or not the save succeeded; a failed save has been
                // rolled back, so the reload shows the stored data and the unsaved edits are
                // dropped.
                if (!DispGridData())
                {
                    return;
                }

                this.dgvMaster.FirstDisplayedScrollingRowIndex = displayStartLineno;

                m_bChengeAns = false;                

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
            }

        }

        /// <summary>
        /// グリッドセルの入力モード処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;
                // Read-only cells, such as the number column, keep the grid's current IME setting.
                if(dgv.CurrentCell.ReadOnly)
                {
                    // リードオンリーセルの場合はIME変更しない
                    return;
                }
                
                // Only the name column (Column3) turns the IME on for Japanese input; any other
                // editable cell disables it.
                if (dgv.Columns[e.ColumnIndex].Name.Equals("Column3"))
                {
                    dgv.ImeMode = ImeMode.On;
                }
                else
                {
                    dgv.ImeMode = System.Windows.Forms.ImeMode.Disable;
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
            }
        }

        /// <summary>
        /// 表示▲ボタン処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            // Moves the current row up one place by handing the key and name column indexes to the
            // grid's GridRowUpAction, then marks the grid as changed.
            try
            {
                //最上段であれば終了
                if (this.dgvMaster.CurrentRow.Index == 0)
                {
                    return;
                }

                int index = this.dgvMaster.CurrentRow.Index;
                if (index == 0)
                {
                    return;
                }

                // Only a null name in the row above stops the move here; an empty-string name does
                // not, unlike the check in the ▼ handler.
                if (CommonMotions.chkObjectIsNull(this.dgvMaster.Rows[index - 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                this.dgvMaster.GridRowUpAction((int)DispColumn.UnitKey, (int)DispColumn.NameString);

                // Reordering changes the display order that the next save writes, so it counts as
                // an edit.
                m_bChengeAns = true;

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
            }
        }

        /// <summary>
        /// 表示▼ボタン処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                //最大行であれば終了
                if ((this.dgvMaster.CurrentRow.Index + 1) == this.dgvMaster.Rows.Count)
                {
                    return;
                }

                int Currentindex = this.dgvMaster.CurrentRow.Index;
                // Padding rows added by DispGridData hold null, and the input row holds an empty
                // string from SetRowClearData; both checks together stop the last named row from
                // dropping into either.
                if (CommonMotions.chkObjectIsNull(this.dgvMaster.Rows[Currentindex + 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                if (CommonMotions.cnvString(this.dgvMaster.Rows[Currentindex + 1].Cells[(int)DispColumn.NameString].Value).Length == 0)
                {
                    return;
                }

                // Same hand-off as the ▲ button, moving the row down one place through
                // GridRowDownAction.
                this.dgvMaster.GridRowDownAction((int)DispColumn.UnitKey, (int)DispColumn.NameString);

                m_bChengeAns = true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
            }
        }

        /// <summary>
        /// グリッドセルのクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A single click is routed to the double-click handler, so in dialog mode one click
            // already picks a row.
            dgvMaster_CellDoubleClick(sender, e);
        }

        /// <summary>
        /// グリッドセルのダブルクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Outside dialog mode clicks do nothing here, so normal editing is not affected.
            if (!m_DialogFlg)
            {
                return;
            }

            // Clicks on the column header report row -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Key and name are copied into the fields read through UnitKey and UnitName after the
            // form closes; a click on an empty row still closes the form, with whatever cnvInt and
            // cnvString return for its empty cells.
            m_UnitKey = CommonMotions.cnvInt(
                ((DataGridViewEX)sender).Rows[e.RowIndex].Cells[(int)DispColumn.UnitKey].Value);

            m_UnitName = CommonMotions.cnvString(
                ((DataGridViewEX)sender).Rows[e.RowIndex].Cells[(int)DispColumn.NameString].Value);

            // Closing goes through FormClosing; in dialog mode the grid is read-only and the flag
            // was reset after loading, so normally no prompt appears.
            this.btnEnd_Click(sender, e);

        }

        /// <summary>
        /// キー操作処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void FrmUnitMaster_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on for the form, so it sees every key first; any key while the grid is
            // active calls GridLastLine, which only acts on the name cell of the last row.
            if (this.ActiveControl.Name.Equals("dgvMaster"))
            {
                GridLastLine();
                return;
            }
        }

        #endregion

        #region 個別メソッド

        /// <summary>
        /// 初期データ読み込み
        /// </summary>
        private void InitDataLoad()
        {
            // Clears the grid, loads it through DispGridData, retitles it for dialog mode, and
            // resets the change flag.
            try
            {
                // グリッドデータのクリア
                this.dgvMaster.Rows.Clear();

                //画面表示データ検索
                if (!DispGridData())
                {
                    return;
                }

                // ダイアログ表示の場合
                if (this.m_DialogFlg)
                {
                    // The title label reflects picker use instead of the editing screen.
                    this.label1.Text = "単位マスタ検索一覧";
                }

                // Reset after the reload, because value writes made while filling the grid, such
                // as clearing the input row, pass through dgvMaster_CellValueChanged and set the
                // flag.
                m_bChengeAns = false;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
            }
        }

        /// <summary>
        /// 画面データファイルチェック処理
        /// </summary>
        /// <returns>true:データ正常 false:入力エラー</returns>
        private bool DispFeildCheck()
        {
            // Checks every name cell against a length limit of 30 through chkStringLength and
            // colours each cell through chgBackColor, so all bad cells are marked in one pass
            // instead of stopping at the first.
            bool bret = true;
            bool bAnsData = true;
            try
            {

                foreach (DataGridViewRow row in this.dgvMaster.Rows)
                {
                    bAnsData = true;
                    // Null names, such as padding rows, count as valid and still have their colour
                    // reset.
                    if (row.Cells[(int)DispColumn.NameString].Value != null)
                    {
                        // グリッドの単位名称の長さチェック
                        bAnsData = CommonMotions.chkStringLength(
                            CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value),
                            30,
                            false);
                    }

                    CommonMotions.chgBackColor(row.Cells[(int)DispColumn.NameString], bAnsData, false);
                    // The results are ANDed: one row that is too long among many valid rows makes
                    // the whole check false.
                    bret &= bAnsData;
                }

                if (!bret)
                {
                    MessageBox.Show(
                        "入力エラーがあります、確認してください。",
                        "データ確認",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                return bret;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
                // Any exception counts as a failed check, so nothing is saved.
                return false;
            }
        }

        /// <summary>
        /// 単位マスタ登録処理
        /// </summary>
        /// <returns>true:正常 false:エラー</returns>
        private bool UnitMasterDataEntry()
        {
            // Writes the grid back to the unit table: each named row is inserted or updated by key
            // inside one transaction, and the first failure rolls back all of them.
            IOMUnit ioMUnit = new IOMUnit();

            try
            {
                // First pass numbers the named rows 1 to n in grid order; this number becomes the
                // stored DisplayOrder, so the order shown on screen is the order saved. For
                // example, names in rows 0, 1 and 3 with row 2 empty get 1, 2 and 3.
                int iCount = 0;
                //行No登録
                foreach (DataGridViewRow row in this.dgvMaster.Rows)
                {
                    if (!CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value))
                    {
                        row.Cells[(int)DispColumn.DisplayOrder].Value = (++iCount).ToString();
                    }
                }

                //DBアクセス開始
                ioMUnit.connect();

                //トランザクション開始
                ioMUnit.beginTran();

                foreach (DataGridViewRow row in this.dgvMaster.Rows)
                {

                    // Rows whose name is null or empty are left out of the save; they are not
                    // deleted from the database either.
                    if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value))
                    {
                        //なにもしない
                    }
                    else if (CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value).Length == 0)
                    {
                        //なにもしない
                    }
                    else
                    {
                        UnitMaster unitMaster = new UnitMaster();

                        // キーが空白の場合は、新規登録
                        if (CommonMotions.chkCellBlank(row.Cells[(int)DispColumn.UnitKey].Value))
                        {
                            // A new row gets one more than the value returned by
                            // SelectMaxUnitKeyCount, which is queried again for each new row after
                            // any insert made earlier in this loop; for example, a maximum of 7
                            // and two new rows give keys 8 and then 9.
                            unitMaster.UnitKey = ioMUnit.SelectMaxUnitKeyCount(string.Empty) + 1;
                        }
                        else
                        {
                            unitMaster.UnitKey = CommonMotions.cnvInt(row.Cells[(int)DispColumn.UnitKey].Value);
                        }

                        unitMaster.DisplayOrder = CommonMotions.cnvInt(row.Cells[(int)DispColumn.DisplayOrder].Value);
                        unitMaster.UnitName = CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value);

                        // Looking the key up decides between insert and update; a key held in the
                        // grid that is no longer in the table is inserted again under the same
                        // key.
                        string sWhere = ioMUnit.CreatePrimarykeyString(unitMaster.UnitKey);

                        List<UnitMaster> pModelList = new List<UnitMaster>();

                        //DB検索
                        if (!ioMUnit.SelectAction(sWhere, ref pModelList))
                        {
                            // Any failure rolls back every row written so far in this pass and
                            // stops; the finally block closes the connection.
                            ioMUnit.rollback();
                            MessageBox.Show("登録確認に失敗しました。",
                                            "登録エラー",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                            return false;
                        }

                        if (pModelList.Count == 0)
                        {
                            pModelList.Clear();
                            pModelList.Add(unitMaster);
                            //DB登録
                            if (!ioMUnit.InsertAction(pModelList))
                            {
                                ioMUnit.rollback();
                                MessageBox.Show("登録に失敗しました。",
                                                "登録エラー",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            //DB更新
                            if (!ioMUnit.UpdateAction(sWhere, unitMaster))
                            {
                                // A failed update also rolls back the whole pass, including
                                // earlier inserts.
                                ioMUnit.rollback();
                                MessageBox.Show("更新に失敗しました。",
                                                "登録エラー",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }
                //正常終了
                ioMUnit.commit();

                // Commit happens only after every row has been written, so the table changes all
                // together.
                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);

                return false;
            }
            finally
            {
                ioMUnit.close();
                ioMUnit = null;
            }
        }

        /// <summary>
        /// 一覧表示設定処理
        /// </summary>
        /// <returns>true:正常 false:エラー</returns>
        private bool DispGridData()
        {
            // Rebuilds the grid from the table: stored rows first, then padding rows, then one
            // cleared input row, and records how many stored rows were read.
            IOMUnit ioMUnit = new IOMUnit();
            List<UnitMaster> UnitMasterInfo = new List<UnitMaster>();
            try
            {
                // Clearing first makes this a full replace, which is why callers lose unsaved
                // edits when they call it.
                this.dgvMaster.Rows.Clear();

                // Only an ORDER BY clause is passed as the condition, so every record is read,
                // sorted by stored display order.
                string strWhere = " Order By DisplayOrder ASC";

                //DB検索
                if (!ioMUnit.SelectAction(strWhere, ref UnitMasterInfo, true))
                {
                    return false;
                }

                int rwCount = 0;
                //グリッド編集
                foreach (UnitMaster munits in UnitMasterInfo)
                {
                    // The values go in the DispColumn order of number, key and name; the number
                    // written here is replaced by LineReNumbering below.
                    this.dgvMaster.Rows.Add(
                        rwCount + 1,
                        munits.UnitKey,
                        munits.UnitName.ToString());

                    // ツールチップにデータセット
                    this.dgvMaster.Rows[rwCount++].Cells[(int)DispColumn.NameString].ToolTipText =
                        munits.UnitName;                        
                }

                //No数字を振り直す
                LineReNumbering();


                // Pads the grid with empty rows up to CommonDefine.s_MaxInitLineCountMastamente,
                // then adds one input row; if the limit is 50 and there are 12 records, 38 padding
                // rows and 1 input row give 51 rows. Padding is added after renumbering, so its
                // number cells stay empty.
                if (this.dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
                {
                    int addCount = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
                    for (int i = 0; i < addCount; i++)
                    {
                        dgvMaster.Rows.Add();
                    }
                }
                
                // 入力枠を一行追加
                this.dgvMaster.Rows.Add();

                //行の初期化処理
                SetRowClearData(this.dgvMaster.Rows.Count - 1);

                // Counts the records read, not the rows in the grid.
                this.m_initDataCount = UnitMasterInfo.Count;

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
            }
            finally
            {
                ioMUnit.close();
                ioMUnit = null;
            }

            // Returns true also after an exception, which is only logged; only a failed
            // SelectAction returns false.
            return true;
        }
        
        /// <summary>
        /// ボタンのVisible設定
        /// </summary>
        /// <param name="Parent">親</param>
        private void ButtonVisble(Control Parent)
        {
            // In dialog mode hides every Button directly on the given parent except 終了, otherwise
            // shows them, and sets the grid read-only to match.
            bool visible = true;
            if (m_DialogFlg)
            {
                visible = false;
            }
            else
            {
                visible = true;
            }

            foreach (Control ctrl in Parent.Controls)
            {
                // The exact type comparison means only plain Button controls are affected;
                // subclasses of Button would keep their visibility.
                if (ctrl.GetType().Equals(typeof(Button)) &&
                    !ctrl.Name.Equals(this.btnEnd.Name))
                {
                    ctrl.Visible = visible;
                }
            }

            this.dgvMaster.ReadOnly = m_DialogFlg;
        }

        /// <summary>
        /// グリッドの最終行処理
        /// </summary>
        private void GridLastLine()
        {
            // Adds a fresh input row only when the cursor is in the name cell of the last row; any
            // key does this, so pressing Down there also appends a row.
            if (dgvMaster.CurrentCell.RowIndex == dgvMaster.Rows.Count - 1)
            {
                if (dgvMaster.CurrentCell.ColumnIndex == (int)DispColumn.NameString)
                {
                    //行追加
                    this.dgvMaster.Rows.Add();
                    //行の初期化処理
                    SetRowClearData(this.dgvMaster.Rows.Count - 1);

                    //No数字を振り直す
                    LineReNumbering();
                }
            }
        }

        /// <summary>
        /// 読み取り専用制御
        /// </summary>
        private void ExecReadOnly()
        {
            // Does the same hiding as dialog mode in ButtonVisble, but always, on the form's own
            // controls, and then locks the grid.
            try
            {
                // ボタンを非表示する
                foreach (Control ctrl in this.Controls)
                {
                    // 終了ボタン以外を入力不能
                    if (ctrl.GetType().Equals(typeof(Button)) && !ctrl.Name.Equals(this.btnEnd.Name))
                    {
                        ctrl.Visible = false;
                    }
                }
                // リードオンリー
                dgvMaster.ReadOnly = true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                        ProcessManagement.Common.CommonMotions.GetMethodName(),
                                        err.Message);
            }
        }

        /// <summary>
        /// ヘルプボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // すでにオープンしている場合は何もしない
                if (helpfrm != null) return;

                // ヘルプ画面生成
                helpfrm = new FrmHelp();

                // クローズイベント登録
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);

                //Help画面セット
                helpfrm.ProcessNo = 108;
                // Shown modeless with this form as owner, so the help window stays above this form
                // while both remain usable.
                helpfrm.Show(this);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}",
                                        CommonMotions.GetMethodName(),
                                        err.Message);
                // On failure the half-built help form is disposed and the field cleared so that
                // the next click can try again.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// 使用者ヘルプ画面のクローズイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposes the closed help form, clears the field so that help can be opened
                // again, and gives focus back to this form.
                this.helpfrm.Dispose();
                this.helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}",
                                        CommonMotions.GetMethodName(),
                                        err.Message);
            }
        }
        #endregion

    }
}
