#region コメント
/*************************************************************************************
 * プログラム場所：  資材種類マスター画面（ FrmMaterialTypesMaster ）
 * 
 * 機能説明　　　　：①登録処理 
 *                  　1.全行項目のデータチェックを行う
 *                  　２．全行項目を登録する処理を行う
 *                  　３．初期表示処理を呼び出す
 *                  ②行追加処理(btnLineEntry_Click)
 *                  　１．行を選択なし状態のまま、行追加ボタンを押下した場合、
 *                  　　　一行を末尾に追加を行う。
 *                  　２．行を選択した状態で、行追加ボタンを押下した場合, 
 *                  　　　前に追加か後に追加かを選択させ
 *                   　　　行を追加を行う。
 *
 * 作　成　　日　  ：  2012.10. 20
*************************************************************************************/

/*************************************************************************************
 * 更新履歴　　　　：2021.08.08　以下機能追加を行う。（機能名：操作ガイドヘルプ）
 * 　　　　　　　　：　１．ガイドヘルプボタン（btnHelp）追加
/*************************************************************************************/
#endregion

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.Master
{
    public partial class FrmMaterialTypesMaster : Form
    {
        #region  メンバ宣言
        // 変更確認用フラグ
        private Boolean m_bChengeAns = false;
        // 初期データ数カウント用
        private int m_initDataCount = 0;
        // ダイアログ使用時フラグ
        private Boolean m_DialogFlg = false;
        // 工種区分名称
        private string m_UnitName = string.Empty;
        // 工種区分キー
        private int m_UnitKey = 0;
        // 終了ボタン押下フラグ
        private Boolean m_EndButton = false;
        // DataIOクラス
        private IOMaterialTypes m_IoMt = null;
        // 編集ロック
        private Boolean m_EditLock = false;
        // 登録処理失敗フラグ
        private Boolean m_bEntryError = false;
        // 操作ガイドヘルプフォーム
        private DataEntry.FrmHelp helpfrm = null;
        #endregion

        #region ロガー
        // ロガー
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        # endregion
        #region  列挙体
        /// <summary>
        /// Each value is a column index into dgvMaster and must match the order in which the
        /// designer adds the columns: Column5, Column4, Column1, Column2, Column3. Reordering
        /// either side makes every `dgvMaster[(int)DispColumn.X, row]` access read or write the
        /// wrong cell.
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// Hidden cell holding a DataRowState. It is Unchanged after loading or clearing a row,
            /// and Modified after an edit, a row insert or a move. The save loop does not read it;
            /// every row with a name is written.
            /// </summary>
            RowState = 0,                   // 行状態
            /// <summary>
            /// Hidden cell. Loaded rows hold the flag as a string ("0"/"1"), while SetRowClearData
            /// stores the int 0. Comparisons elsewhere go through ToString() or cnvInt, so both
            /// forms read the same.
            /// </summary>
            DeleteFlg = 1,                  // 削除フラグ
            /// <summary>
            /// Visible, read-only № column. It shows a 1-based string counter that LineReNumbering
            /// rewrites over visible rows only. It is not the stored DisplayOrder; the save loop
            /// recomputes that value.
            /// </summary>
            DisplayOrder = 2,               // 表示順
            /// <summary>
            /// Hidden key cell. An empty string marks a row added on screen and not yet saved. That
            /// emptiness decides whether the save inserts with a new key or updates, and whether
            /// the delete button removes a database record or only the grid row.
            /// </summary>
            MaterialTypesKey = 3,           // 資材種類キー
            /// <summary>
            /// The only editable visible column (Column3). CellEnter turns the IME on here, and
            /// DispFeildCheck requires a value, limits its length to 40 and rejects duplicates
            /// among rows whose DeleteFlg is "0".
            /// </summary>
            NameString = 4,                 // 資材種類名称
        }
        #endregion

        #region  コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmMaterialTypesMaster()
        {
            // This only builds the controls and wires the events. The data connection and
            // transaction are created later, in the Load handler.
            InitializeComponent();
        }


        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmMaterialTypesMaster()
        {
            // This finalizer requests a collection; any exception from that request is logged
            // instead of escaping the finalizer thread.
            try
            {
                // ガベージコレクションの実行
                System.GC.Collect();
            }
            catch (System.Exception ex)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region パブリックプロパティ
        /// <summary>
        /// ダイアログ使用指定
        ///   （ｐｒｊｅｃｔ－＞参照追加－＞次の場所から－＞Process_Management
        ///     をクリックして使用してください。）
        /// フォームクラスでＭＤＩ子画面を閉じる場合は
        ///   Me.Close()を使用してください。
        /// ﾚｲﾔﾍﾟｰｼﾞからの呼出しの場合は
        ///   Me.Dispose()を使用してください。
        /// ﾀﾞｲｱﾛｸﾞ画面で使用する場合
        ///   シートを開く前に
        ///   Process_Management.FrmMaterialTypesMasterStatic.DialogUsed = true 
        ///   でプロパティをセットしてください。
        /// </summary>
        /// <remarks></remarks>
        public Boolean DialogUsed
        {
            // Write-only, and it must be set before the form loads. Load narrows the form only
            // when the flag is set, and CellDoubleClick stores a selection only in this mode.
            set { m_DialogFlg = value; }
        }

        /// <summary>
        /// 工種区分名称
        /// </summary>
        /// <remarks></remarks>
        public string UnitName
        {
            // Stays empty until a row is double-clicked in dialog mode. The caller reads it after
            // the form has closed.
            get { return m_UnitName; }
        }

        /// <summary>
        /// 工種区分キー
        /// </summary>
        /// <remarks></remarks>
        public int UnitKey
        {
            // Stays 0 until a row is double-clicked in dialog mode. It is then the cnvInt
            // conversion of that row's key cell.
            get { return m_UnitKey; }
        }
        /// <summary>
        /// 編集ロック
        /// </summary>
        /// <remarks></remarks>
        public Boolean EditLock
        {
            // Only the Load handler reads this value, so it must be set before the form is shown
            // to have any effect on the buttons.
            get { return m_EditLock; }
            // Setting it after Load changes the field but not the buttons' Enabled state.
            set { m_EditLock = value; }
        }
        #endregion

        #region フォームイベント
        /// <summary>
        /// 終了ボタン処理
        ///   システム主メニュー画面を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void FrmMaterialTypesMaster_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Order on closing: optionally skip the prompt, ask about unsaved changes, then run
            // the back processing. The finally block frees the data object only when the close was
            // not cancelled, so a refused close keeps the connection and transaction for further
            // editing.
            try
            {
                //終了処理非表示ボタンフラグがｔｒｕｅの場合、処理を抜ける
                if (this.m_EndButton == true)
                {
                    // Returning here still runs the finally block, so the transaction is rolled
                    // back and the connection closed without any prompt.
                    return;
                }
                // The flag is set by cell edits, row inserts and moves. It is cleared after the
                // initial load and after a successful save.
                if (m_bChengeAns == true)
                {
                    DialogResult dlgResult = MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dlgResult == DialogResult.No)
                    {
                        // Cancelling keeps the form open. Because of the `!e.Cancel` test below,
                        // m_IoMt also stays connected with its transaction open.
                        e.Cancel = true;
                        return;
                    }
                }
                // 戻り処理
                ClsExcute.BackProcess();
            }
            finally
            {
                // オブジェクト開放
                if ((!e.Cancel) && (m_IoMt != null))
                {
                    // Rollback discards any work done on the transaction since the last commit;
                    // close then releases the connection. Nulling the field stops a second
                    // FormClosing from touching it again.
                    m_IoMt.rollback();
                    m_IoMt.close();
                    m_IoMt = null;
                }
            }
        }

        /// <summary>
        /// 終了ボタン処理
        /// 資材種類登録一覧画面を閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the unsaved-changes prompt and the connection cleanup
            // happen there, not here.
            this.Close();
        }

        /// <summary>
        /// 初期表示処理
        /// 初期表示データ取得
        /// </summary>
        private void FrmMaterialTypesMaster_Load(object sender, EventArgs e)
        {
            // One connection and one transaction are opened for the form's whole life. Every later
            // select, insert, update and delete uses this same m_IoMt, and commits happen only in
            // the save path.
            try
            {
                // DataIOクラス作成
                m_IoMt = new IOMaterialTypes();
                // コネクション接続
                m_IoMt.connect();
                // トランザクション開始
                m_IoMt.beginTran();

            }
            catch (System.Exception ex)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // A failure to connect is logged and the form is asked to close.
                this.Close();
            }
            // 初期データ取得
            this.InitDataLoad();

            // 編集ロック
            if (m_EditLock == true)
            {
                // Edit lock disables save, add and delete. The ▲/▼ move buttons are not touched
                // here.
                btnDataEntry.Enabled = false;
                btnLineEntry.Enabled = false;
                btnLineDelete.Enabled = false;
            }

            // In dialog mode the form is narrowed by 40 pixels. BoundsSpecified.Width leaves the
            // position and height unchanged.
            if (m_DialogFlg == true)
            {
                // Left and Top are passed only to fill the arguments. With BoundsSpecified.Width,
                // only the width value is applied.
                this.SetBounds(this.Left, this.Top, (this.Width - 40), this.Height, BoundsSpecified.Width);
            }
            // リサイズ不可時の最大サイズを、
            // 現在のサイズに再設定
            MaximizedBounds = new System.Drawing.Rectangle(
                this.Left, this.Top, this.Width, this.Height);
        }
        #endregion

        #region ファンクションメソッド
        /// <summary>
        /// グリッドの指定行の内容をクリアする
        /// </summary>
        /// <param name="iIndex">行番号</param>
        private void SetRowClearData(int iIndex)
        {
            // Fills a freshly inserted row, whose cells start as null, with empty values. The
            // empty key marks the row as new for the save and delete logic. The № cell is left
            // empty here because the callers run LineReNumbering right afterwards.
            dgvMaster[(int)DispColumn.RowState, iIndex].Value = DataRowState.Unchanged;      // 行状態
            // Stored as int 0, unlike the "0" string from loaded rows. The duplicate check's
            // `Value.ToString() == "0"` still matches it.
            dgvMaster[(int)DispColumn.DeleteFlg, iIndex].Value = 0;                          // 削除フラグ
            dgvMaster[(int)DispColumn.DisplayOrder, iIndex].Value = "";                      // 表示順
            dgvMaster[(int)DispColumn.MaterialTypesKey, iIndex].Value = "";                  // 資材種類キー
            dgvMaster[(int)DispColumn.NameString, iIndex].Value = "";                        // 資材種類名称
        }

        /// <summary>
        /// 行番号の付けなおし
        /// </summary>
        private void LineReNumbering()
        {
            // フレームカウンタ
            int intRow = 1;

            // 明細部全行を繰り返す
            foreach (DataGridViewRow Row in dgvMaster.Rows)
            {
                // Hidden rows are skipped and keep their old value, so the visible rows are
                // numbered 1..n without gaps. Example: rows A, hidden B and C get 1, (unchanged)
                // and 2.
                if (Row.Visible)
                {
                    // 表示行番号を付ける
                    Row.Cells[(int)DispColumn.DisplayOrder].Value = (intRow++).ToString();
                }
            }
        }


        /// <summary>
        /// 行追加ボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnLineEntry_Click(object sender, EventArgs e)
        {
            // グリッドに何も行が無い場合は最終行に追加する
            if (dgvMaster.Rows.Count == 0)
            {
                // 「行を追加します」のダイアログを出す
                if (MessageBox.Show("行を追加します", "追加確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    // 行追加処理終了
                    return;
                }

                // 行を追加
                dgvMaster.Rows.Add();
                // 行番号を付け直し
                this.SetRowClearData(0);
                // Numbering must follow SetRowClearData because it overwrites the № cell that
                // SetRowClearData just emptied.
                this.LineReNumbering();
                
                // Sets the change flag, so closing asks for confirmation, and marks the row of the
                // current cell as Modified.
                this.valueChange(sender, e);
                // カーソル位置変更
                dgvMaster.Focus();
                // 行追加処理終了
                return;
            }
            
            // 追加位置のダイアログを出す
            DialogResult result = new CustomControls.BtnTextCustomMessageBox()
                        {
                            ButtonText = { No = "前へ追加", Yes = "後へ追加", Cancel = "キャンセル" }
                        }.
                        Show("行の前・後を選択してください。", "追加確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
            // In this dialog No means "insert before" (前へ追加) and Yes means "insert after" (後へ追加).
            // Only Cancel ends the method.
            if (result == DialogResult.Cancel)
            {
                // 行追加処理終了
                return;
            }


            // 現在の行
            int intRow = dgvMaster.CurrentRow.Index;
            // 現在行が最終行の場合
            if (intRow == dgvMaster.RowCount - 1)
            {
                // 前に追加が選ばれた
                if (result == DialogResult.No)
                {
                    // Insert places the new blank row at intRow and pushes the current last row
                    // down one place, so intRow now indexes the new row.
                    dgvMaster.Rows.Insert(intRow);
                }
                // 後に追加が選ばれた
                else if (result == DialogResult.Yes)
                {
                    // Appends after the last row; the next line points intRow at the new row.
                    // Example: 3 rows with the current row at 2 → the new row is at index 3.
                    dgvMaster.Rows.Add();
                    // intRow must point at the new row, because SetRowClearData below clears that
                    // index.
                    intRow = dgvMaster.RowCount - 1;
                }
            }
            else
            {
                // 後に追加が選ばれた
                if (result == DialogResult.Yes)
                {
                    // 現在の行の次に追加する為に+1
                    intRow = intRow + 1;
                }
                // 行を追加
                dgvMaster.Rows.Insert(intRow);
            }
            // 行番号を付け直し
            this.SetRowClearData(intRow);
            // For a row that is not the last, "after" inserts at intRow + 1. Example: 4 rows,
            // current row 1, after → Insert(2); the new row becomes the third and the rows are
            // renumbered 1..5.
            this.LineReNumbering();
            // valueChange marks the row of the current cell, which may not be the new row, and
            // sets the unsaved-changes flag.
            this.valueChange(sender, e);
            // Puts focus back on the grid so keyboard input continues there after the dialog
            // closes.
            dgvMaster.Focus();
        }


        /// <summary>
        /// グリッドが値変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void valueChange(object sender, EventArgs e)
        {
            // 記録変更フラグを[変更]にセット
            this.m_bChengeAns = true;
            // 行ステータスを[更新]にセット
            this.dgvMaster.Rows[dgvMaster.CurrentCell.RowIndex].Cells[(int)DispColumn.RowState].Value = DataRowState.Modified;
        }


        /// <summary>
        /// グリッドが値変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 for the row or column index; indexing the grid with -1 would
            // throw.
            if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
            {
                return;
            }
            // A cell written back to null has nothing to record, so it neither changes the tooltip
            // nor marks the row.
            if (dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;
            }

            // 記録変更フラグを[変更]にセット
            dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = CommonMotions.cnvString(((CustomControls.DataGridViewEX)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            // Programmatic cell writes during loading can also run this handler. That is why
            // InitDataLoad and the save path clear the flag after refilling the grid.
            this.m_bChengeAns = true;
            // 行ステータスを[更新]にセット（同じ値の再設定は変更イベントを起こさない：Monoは同値でも起こすため）
            DataGridViewCell stateCell = this.dgvMaster.Rows[dgvMaster.CurrentCell.RowIndex].Cells[(int)DispColumn.RowState];
            // Writing RowState re-enters this handler for column 0. On that nested call the cell
            // already holds Modified, so the guard skips the write and the recursion stops. The
            // row marked is the current cell's row, not necessarily e.RowIndex.
            if (!DataRowState.Modified.Equals(stateCell.Value)) stateCell.Value = DataRowState.Modified;
        }


        /// <summary>
        /// 行削除ボタン処理
        /// </summary>
        /// <remarks></remarks>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            // Used only to count the material items that belong to the selected type before a
            // database delete.
            IOMaterialItem IoCd = new IOMaterialItem();
            try
            {
                // 追加（新規登録）をした方は物理削除
                if (dgvMaster.CurrentRow.Cells[(int)DispColumn.MaterialTypesKey].Value.ToString() != "")
                {
                    // 空白の場合回避
                    if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
                    {
                        // A saved row whose name cell is blank is left alone silently; no dialog
                        // is shown.
                        return;
                    }
                    // 1つでも品目が登録されていた場合は削除不可にする
                    if (IoCd.SelectkindItemCount(CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.MaterialTypesKey].Value), true) > 0)
                    {
                        // A type that still has registered material items cannot be deleted.
                        MessageBox.Show("資材品目が存在する資材種類の削除はできません。", "削除確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Nothing has been deleted yet, so no rollback is needed here.
                        return;
                    }
                    // 削除後の再表示で未登録の変更は破棄されるため確認する
                    if (m_bChengeAns && MessageBox.Show("データに変更があります、登録せずに削除してよろしいでしょうか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        // The user chose to keep the pending edits, so nothing is deleted.
                        return;
                    }
                    // 「指定した行を削除します」のダイアログを出す
                    if (MessageBox.Show("選択した行データを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // The key string is built from the row's numeric key and passed to
                        // DeleteAction as the record selector.
                        string targetKeyString = m_IoMt.CreatePrimarykeyString(CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.MaterialTypesKey].Value));
                        // The delete runs on the form's shared transaction. On failure the
                        // rollback undoes everything on that transaction since the last commit.
                        if (!m_IoMt.DeleteAction(targetKeyString))
                        {
                            m_IoMt.rollback();
                            MessageBox.Show("削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // 行番号を保持する
                        int dispRowNo = dgvMaster.FirstDisplayedScrollingRowIndex;

                        // グリッドの再表示
                        if (!DispGridData())
                        {
                            // The grid has already been cleared by DispGridData at this point, so
                            // a failed reload leaves it empty.
                            return;
                        }
                        // 行番号を元に戻す
                        dgvMaster.FirstDisplayedScrollingRowIndex = dispRowNo;
                    }
                }
                else
                {
                    // 「指定した行を削除します」のダイアログを出す
                    if (MessageBox.Show("選択した行データを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // 一覧から「指定した行を削除」
                        dgvMaster.Rows.RemoveAt(dgvMaster.CurrentRow.Index);
                        // 行番号を付け直し
                        this.LineReNumbering();
                    }
                }
            }
            catch (System.Exception ex)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // The method only drops its reference here; no close or dispose is called on IoCd.
                IoCd = null;
            }
        }

        /// <summary>
        /// 登録ボタン処理
        /// 表示中工種マスター情報の更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // Save flow: validate every row, confirm, write all rows in one transaction, reload
            // from the database, restore the scroll position and clear the change flag. Each step
            // returns early on failure and leaves the flag set.
            try
            {
                // 画面上のデータチェック
                if (!this.DispFeildCheck())
                {
                    // DispFeildCheck has already colored the invalid cells and shown a message.
                    return;
                }

                // 「登録しますか？」のダイアログを出す
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Declining saves nothing and keeps the edits and the change flag as they are.
                    return;
                }

                // グリッドに表示されている内容を保持
                int iDispNo = dgvMaster.FirstDisplayedScrollingRowIndex;
                // 保存処理
                this.MateriakTypesMasterDataEntry();
                // MateriakTypesMasterDataEntry sets this flag before it starts and clears it only
                // after the commit. A failed write or an exception therefore leaves it true, and
                // the grid keeps the user's unsaved rows.
                if (m_bEntryError)
                {
                    return;
                }
                
                // グリッドの再表示
                if (!DispGridData())
                {
                    // A reload rebuilds the grid from the database, so new rows now show their
                    // assigned keys.
                    return;
                }

                // 行番号を戻す
                dgvMaster.FirstDisplayedScrollingRowIndex = iDispNo;
                // 記録変更フラグを[変更無し]にセット
                m_bChengeAns = false;
            }
            catch (System.Exception ex)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// グリッドのセル移動時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Switches the IME whenever a cell gets focus: on for the name column and disabled for
            // every other editable column.
            try
            {
                // The sender is always dgvMaster, the only grid wired to this handler.
                CustomControls.DataGridViewEX dgvEx = (CustomControls.DataGridViewEX)sender;

                // 日本語入力制御用
                if (dgvEx.CurrentCell.ReadOnly)
                {
                    // Read-only cells (the № column) return early and leave ImeMode at whatever
                    // the previous cell set.
                    return;
                }

                // "Column3" is the designer name of the NameString column, so this compares by
                // column name, not by DispColumn index.
                if (dgvEx.Columns[e.ColumnIndex].Name.Equals("Column3"))
                {
                    // 日本語入力をＯＮにする
                    dgvEx.ImeMode = ImeMode.On;
                }
                else
                {
                    // 日本語入力をＯＦＦにする
                    dgvEx.ImeMode = ImeMode.Disable;
                }
                
            }
            catch (System.Exception ex)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 上へ移動ボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            // Moves the current row up one place. Since the save assigns DisplayOrder from the
            // grid order, this is how the user changes the stored order.
            try
            {
                // 一番上の場合は処理を抜ける
                if (dgvMaster.CurrentRow.Index == 0)
                {
                    // Row 0 has no row above it.
                    return;
                }
                // 移動元行を取得する
                int intSaveRow = dgvMaster.CurrentRow.Index;
                if (intSaveRow == 0)
                {
                    return;
                }
                // The row above must hold a name value (checked with chkObjectIsNull); otherwise
                // nothing moves.
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[intSaveRow - 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }
                // The move is handed to the grid's GridRowUpAction with the key and name column
                // indices. Afterwards the row of the current cell is marked Modified and the
                // change flag is set.
                dgvMaster.GridRowUpAction((int)DispColumn.MaterialTypesKey, (int)DispColumn.NameString);


                // 記録変更フラグを[変更]にセット
                this.m_bChengeAns = true;
                // 行ステータスを[更新]にセット
                this.dgvMaster.Rows[dgvMaster.CurrentCell.RowIndex].Cells[(int)DispColumn.RowState].Value = DataRowState.Modified;
            }
            catch (System.Exception ex)
            {
                // ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 下へ移動ボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                // 一番下の場合は処理を抜ける
                if ((dgvMaster.CurrentRow.Index + 1) == dgvMaster.Rows.Count)
                {
                    // The last row has no row below it. Example: 5 rows with the current row at
                    // index 4 → 4 + 1 == 5, so the method returns.
                    return;
                }

                // 移動元行を取得する
                int intSaveRow = dgvMaster.CurrentRow.Index;

                // 移動先行が表示されていない場合は処理を抜ける
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[intSaveRow + 1].Cells[(int)DispColumn.NameString].Value))
                {
                    // A null name in the row below stops the move.
                    return;
                }
                if (CommonMotions.cnvString(dgvMaster.Rows[intSaveRow + 1].Cells[(int)DispColumn.NameString].Value).Length == 0)
                {
                    // An empty-string name in the row below also stops the move, for example a row
                    // just added with SetRowClearData.
                    return;
                }

                // The move is handed to the grid's GridRowDownAction with the key and name column
                // indices. The row of the current cell is then marked Modified.
                dgvMaster.GridRowDownAction((int)DispColumn.MaterialTypesKey, (int)DispColumn.NameString);

                // 記録変更フラグを[変更]にセット
                m_bChengeAns = true;
                // 行ステータスを[更新]にセット
                dgvMaster.Rows[dgvMaster.CurrentCell.RowIndex].Cells[(int)DispColumn.RowState].Value = DataRowState.Modified;
            }
            catch (System.Exception ex)
            {//ログ出力
                // Exceptions, for example when there is no current row, are only logged.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// グリッドクリック
        ///  ボタンの有効・無効を設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Button states follow the number of selected cells after each click.
            this.setButtonEnable();
        }

        /// <summary>
        /// グリッドダブルクリック
        ///  選択した資材種類をセット
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Outside dialog mode a double-click does nothing, so UnitKey and UnitName keep their
            // initial values.
            if (!m_DialogFlg)
            {
                // ダイアログで使用されていない場合は処理を抜ける
                return;
            }
            // A double-click on the column header reports row -1.
            if (e.RowIndex < 0)
            {
                // ヘッダーダブルクリック
                return;
            }
            // 工種区分キーを保持
            this.m_UnitKey = CommonMotions.cnvInt(((CustomControls.DataGridViewEX)sender).Rows[e.RowIndex].Cells[(int)DispColumn.MaterialTypesKey].Value);
            // 工程区分名称を保持
            this.m_UnitName = CommonMotions.cnvString(((CustomControls.DataGridViewEX)sender).Rows[e.RowIndex].Cells[(int)DispColumn.NameString].Value);
          
            // Closing through btnEnd_Click runs FormClosing. With unsaved changes the user is
            // still asked, and answering No keeps the dialog open with the selection already
            // stored.
            this.btnEnd_Click(sender, e);
        }

        
        /// <summary>
        /// KeyDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMaterialTypesMaster_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is true, so this runs for every key pressed while the grid is the active
            // control.
            if (this.ActiveControl.Name.Equals("dgvMaster"))
            {
                // グリッドの最終行の場合は行番号の最適化する
                this.GridLastLine();
            }
        }
        #endregion

        #region ファンクション
        /// <summary>
        /// 初期データ取得
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private void InitDataLoad()
        {
            // Loads the grid and then clears the change flag. The clear must follow DispGridData
            // because filling the cells can run CellValueChanged, which sets the flag.
            try
            {
                // DispGridData clears the rows again itself.
                dgvMaster.Rows.Clear();
                // 初期データ取得
                if (!DispGridData())
                {
                    // On a load failure the change flag is left unchanged.
                    return;
                }
                // 記録変更フラグを[変更無し]にセット
                m_bChengeAns = false;
            }
            catch (System.Exception ex)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 表示中明細データの必須チェック、入力フィールド長チェックを行う
        /// </summary>
        /// <returns>bool(true:正常、false:異常)</returns>
        /// <remarks></remarks>
        private bool DispFeildCheck()
        {
            // Starts true and is ANDed with each row's result, so one failing row makes the whole
            // check fail while the remaining rows are still checked and colored.
            bool bAns = true;       // 正常コードフラグ
            // The per-row result. It decides the row's background color and feeds into bAns.
            bool bChecCode;
            // Only the message of the last failing row is shown, although every failing row gets
            // colored.
            string strMsg = "";

            // Any exception during the check counts as a failure and returns false without a
            // message.
            try
            {
                // Hidden rows are included; only the DeleteFlg test below excludes rows.
                foreach (DataGridViewRow Row in this.dgvMaster.Rows)
                {
                    // 行のキー項目、及び拡張項目がブランクを対象とする
                    if ((CommonMotions.cnvString(Row.Cells[(int)DispColumn.MaterialTypesKey].Value).Length != 0) ||
                        (!CommonMotions.chkObjectIsNull(Row.Cells[(int)DispColumn.NameString].Value)))
                    {

                        // Together with the outer test, this skips rows whose key and name are
                        // both empty, such as a blank added row.
                        if ((CommonMotions.cnvString(Row.Cells[(int)DispColumn.MaterialTypesKey].Value).Length != 0) ||
                            (CommonMotions.cnvString(Row.Cells[(int)DispColumn.NameString].Value).Length != 0))
                        {
                            // 削除は対象外とする
                            if (CommonMotions.cnvInt(Row.Cells[(int)DispColumn.DeleteFlg].Value) != 1)
                            {
                                // Row checks, in order: a name is required, the name passes
                                // chkStringLength with a limit of 40, and no other undeleted row
                                // has the same name.
                                bChecCode = true;
                                // 入力必須項目、及び入力フィールド長チェックを行う 、名称
                                if (CommonMotions.cnvString(Row.Cells[(int)DispColumn.NameString].Value).Length == 0)
                                {
                                    // An empty name fails, and the length and duplicate checks are
                                    // skipped for this row.
                                    bChecCode = false;
                                    // The messages are in the user's language; strMsg is shown
                                    // once, after the loop.
                                    strMsg = "資材種類の名称が入力されていません。";
                                }
                                else
                                {
                                    // Runs only when a name exists. A failure gives the generic
                                    // input-error message.
                                    bChecCode = CommonMotions.chkStringLength(CommonMotions.cnvString(Row.Cells[(int)DispColumn.NameString].Value), 40, false);
                                    // The length check reports only a bool, so the message cannot
                                    // say which limit was broken.
                                    if (bChecCode == false)
                                    {
                                        // Same message for any length failure.
                                        strMsg = "入力エラーがあります、確認してください。";
                                    }
                                }
                                // 追加、更新データのみ使用キー重複チェックを行う
                                if (bChecCode)
                                {
                                    // Counts rows with DeleteFlg "0" and exactly the same name.
                                    // The row being checked is counted too, so a count above 1
                                    // means another row shares the name. Example: two undeleted
                                    // rows named A → count 2 → both rows fail.
                                    if (this.dgvMaster.Rows.Cast<DataGridViewRow>().Where(x => x.Cells[(int)DispColumn.DeleteFlg].Value.ToString() == "0" && (String)x.Cells[(int)DispColumn.NameString].Value == (String)Row.Cells[(int)DispColumn.NameString].Value).Count() > 1)
                                    {
                                        // The duplicate check runs only when the row has passed
                                        // the earlier checks.
                                        bChecCode = false;
                                        // Both rows of a duplicate pair are colored, since each
                                        // finds the other.
                                        strMsg = "同一の資材種類が既に存在します。";
                                    }
                                }
                                // 結果により、背景色を変更する
                                CommonMotions.chgBackColor(Row.Cells[(int)DispColumn.NameString], bChecCode, false);

                                // 処理結果
                                bAns = bAns & bChecCode;
                            }
                        }
                    }
                }
                // エラー発生時は警告メッセージを表示する
                if (!bAns)
                {
                    // A single warning covers all failed rows.
                    MessageBox.Show(strMsg, "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // true means every checked row passed.
                return bAns;
            }
            catch (System.Exception ex)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // The caller then saves nothing.
                return false;
            }
        }

        /// <summary>
        /// 登録ボタン処理
        /// グリッド内情報を一括更新する
        /// </summary>
        /// <remarks></remarks>
        private void MateriakTypesMasterDataEntry()
        {
            // Writes every named row in one transaction. The order is: renumber DisplayOrder, then
            // select, then insert or update each row, then commit once at the end. A failure on
            // any row rolls back the rows already written in this run.
            try
            {
                // Preset to failure so that every early return and the catch path report an error
                // to btnDataEntry_Click.
                m_bEntryError = true;
                // The running display order, assigned in grid order, so moves with ▲/▼ decide the
                // stored order.
                int index = 0;
                // 削除フラグ"1"以外の表示している行の連番振りなおし
                foreach (DataGridViewRow _Row in dgvMaster.Rows)
                {
                    // Renumbers rows with a name value. Deleted rows get "999" and the rest get
                    // 1..n in grid order. Example: A, deleted B, C → 1, 999, 2.
                    if (!CommonMotions.chkObjectIsNull(_Row.Cells[(int)DispColumn.NameString].Value))
                    {
                        // ToString() makes the test match both the "1" string from loaded rows and
                        // an int value.
                        if (_Row.Cells[(int)DispColumn.DeleteFlg].Value.ToString() == "1")
                        {
                            // Deleted rows are stored with display order 999 instead of a position
                            // in the list.
                            _Row.Cells[(int)DispColumn.DisplayOrder].Value = "999";            // 表示順
                        }
                        else
                        {
                            // 表示順 
                            _Row.Cells[(int)DispColumn.DisplayOrder].Value = (++index).ToString();
                        }
                    }
                }
                // 明細行を全てチェックを行う
                foreach (DataGridViewRow Row in dgvMaster.Rows)
                {
                    // Rows without a name, such as blank added rows, are skipped and never stored.
                    if ((!CommonMotions.chkObjectIsNull(Row.Cells[(int)DispColumn.NameString].Value)) &&
                        (CommonMotions.cnvString(Row.Cells[(int)DispColumn.NameString].Value).Length != 0))
                    {
                        // A new row gets one more than the value returned by
                        // SelectMaxMaterialKindKeyCount, queried again for each new row. The
                        // grid's key cell is not written back; the later reload shows the stored
                        // key.
                        MaterialKindMaster koj = new MaterialKindMaster();
                        // 資材種類
                        //新規登録
                        if (CommonMotions.chkCellBlank(Row.Cells[(int)DispColumn.MaterialTypesKey].Value))
                        {
                            // 追加
                            koj.MaterialKindCode = m_IoMt.SelectMaxMaterialKindKeyCount(string.Empty, false) + 1;
                        }
                        else
                        {
                            // 更新
                            koj.MaterialKindCode = CommonMotions.cnvInt(Row.Cells[(int)DispColumn.MaterialTypesKey].Value);
                        }
                        // The name is stored as typed; DispFeildCheck has already checked its
                        // length and uniqueness.
                        koj.MaterialKindName = CommonMotions.cnvString(Row.Cells[(int)DispColumn.NameString].Value);     // 資材名称
                        // The value computed by the renumbering loop above.
                        koj.DisplayOrder = CommonMotions.cnvInt(Row.Cells[(int)DispColumn.DisplayOrder].Value);          // 表示順
                        // Deleted rows are written with their flag rather than removed.
                        koj.DeleteFlg = CommonMotions.cnvInt(Row.Cells[(int)DispColumn.DeleteFlg].Value);              // 削除フラグ

                        /*キー指定文字列を取得する*/
                        string targetKeyString = m_IoMt.CreatePrimarykeyString(koj.MaterialKindCode);

                        // A lookup by key decides between insert (no record found) and update
                        // (record found).
                        List<MaterialKindMaster> Kojm = new List<MaterialKindMaster>();
                        // 選択
                        if (!m_IoMt.SelectAction(targetKeyString, ref Kojm))
                        {
                            // Any failure rolls back the whole save transaction, including rows
                            // written earlier in this run, and leaves m_bEntryError set.
                            m_IoMt.rollback();
                            // The grid still holds the user's data, since no reload happens after
                            // a failure.
                            MessageBox.Show("登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Returns with m_bEntryError still true, so btnDataEntry_Click stops
                            // before the reload.
                            return;
                        }
                        // 検索件数により、登録（Insert）、更新（Update）処理を行う
                        if (Kojm.Count == 0)
                        {
                            // The list is empty on this path; it is reused to carry the single
                            // record to InsertAction.
                            Kojm.Clear();
                            // InsertAction takes a list, so the single record is wrapped in one.
                            Kojm.Add(koj);
                            // 登録
                            if (!m_IoMt.InsertAction(Kojm))
                            {
                                // Same rollback as the select failure: no row of this save stays
                                // written.
                                m_IoMt.rollback();
                                // The message names the insert step.
                                MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Returns with m_bEntryError still true.
                                return;
                            }
                        }
                        else
                        {
                            //更新
                            if (!m_IoMt.UpdateAction(targetKeyString, koj))
                            {
                                // Same rollback for a failed update.
                                m_IoMt.rollback();
                                // The message names the update step.
                                MessageBox.Show("更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Returns with m_bEntryError still true.
                                return;
                            }
                        }

                    }
                }
                // The only commit in the save path. It runs only after every row has been written
                // successfully.
                m_IoMt.commit();
                // Cleared only after the commit, so btnDataEntry_Click goes on to reload the grid.
                m_bEntryError = false;
            }
            catch (System.Exception ex)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 表示中工種マスター情報のグリッド名称をセットする
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool DispGridData()
        {
            // Rebuilds the grid from the database. Callers depend on it clearing all rows first,
            // which discards unsaved grid edits.
            List<MaterialKindMaster> RsKoj = new List<MaterialKindMaster>();
            try
            {
                // グリッドをクリアする
                dgvMaster.Rows.Clear();

                // データファイルから表示最大行数の工種区分を取得する
                StringBuilder sql = new StringBuilder();
                // The condition string handed to SelectAction: undeleted records only, in stored
                // display order.
                sql.AppendFormat(" Where DeleteFlg = {0} Order By DisplayOrder ASC", 0);

                // 資材種類取得
                if (!m_IoMt.SelectAction(sql.ToString(), ref RsKoj))
                {
                    // The grid was cleared above, so on failure it stays empty.
                    return false;
                }

                // The grid is cleared and rows are appended in order, so iBodyRow is both the loop
                // count and the new row's index.
                int iBodyRow = 0;
                // 取得した工事件数を最大行数とする
                foreach (MaterialKindMaster rec in RsKoj)
                {
                    // グリッドに表示されている資材種類名称をグリッドにセット
                    dgvMaster.Rows.Add(iBodyRow + 1,                            // 行番号
                                        rec.MaterialKindCode,                   // 資材品目キー
                                        rec.MaterialKindName.ToString()         // 工事区分名称
                                       );
                    // Each column is then set by index from DispColumn. The № column is filled by
                    // LineReNumbering after the loop.
                    dgvMaster.Rows[iBodyRow].Cells[(int)DispColumn.RowState].Value = DataRowState.Unchanged;
                    dgvMaster.Rows[iBodyRow].Cells[(int)DispColumn.DeleteFlg].Value = rec.DeleteFlg.ToString();           // 削除フラグ
                    dgvMaster.Rows[iBodyRow].Cells[(int)DispColumn.MaterialTypesKey].Value = rec.MaterialKindCode.ToString();// 資材種類キー
                    dgvMaster.Rows[iBodyRow].Cells[(int)DispColumn.NameString].Value = rec.MaterialKindName;               // 資材種類名称
                    dgvMaster.Rows[iBodyRow].Cells[(int)DispColumn.NameString].ToolTipText = rec.MaterialKindName;
                    // 削除フラグ・・・１「削除」の場合は非表示に
                    if (rec.DeleteFlg == 1)
                    {
                        // Rows flagged as deleted are kept in the grid but hidden, so
                        // LineReNumbering skips them.
                        dgvMaster.Rows[iBodyRow].Visible = false;
                    }
                    // Keeps iBodyRow equal to the index of the next row to be appended.
                    iBodyRow++;
                }
                // 行番号を付け直し
                LineReNumbering();

                // 初期データカウント
                this.m_initDataCount = RsKoj.Count;
            }
            catch (System.Exception ex)
            {
                // ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            // Returns true also after an exception has been logged; false only comes from the
            // SelectAction check above.
            return true;
        }

        /// <summary>
        /// ダイアログ有り呼び出し時ボタン非表示処理
        /// </summary>
        /// <param name="Parent"></param>
        /// <remarks></remarks>
        private void ButtonVisble(Control Parent)
        {       // 親オブジェクトのPrarentを取得して設定出来る

            // Dialog mode hides the buttons and makes the grid read-only; otherwise the buttons
            // are shown and the grid is editable.
            bool bBtnFlg = true;
            if (m_DialogFlg)
            {
                // Dialog mode: the buttons are hidden and the grid becomes read-only.
                bBtnFlg = false;
            }
            else
            {
                // Normal mode: the buttons are shown and the grid is editable.
                bBtnFlg = true;
            }
            // ボタンのみの表示制御
            foreach (Control Child in Parent.Controls)
            {
                // Only direct children of Parent whose exact type is Button are touched. btnEnd
                // always stays visible so the form can be closed.
                if (Child.GetType().Equals(typeof(Button)))
                {
                    // Compares by control name to exclude btnEnd.
                    if (Child.Name.ToString() != btnEnd.Name.ToString())
                    {
                        // Hides or shows every other direct-child button.
                        Child.Visible = bBtnFlg;
                    }
                }
            }
            // グリッドの入力可不可の制御
            dgvMaster.ReadOnly = m_DialogFlg;
        }

        /// <summary>
        /// グリッドの最終行の場合は行番号の最適化する
        /// </summary>
        /// <remarks></remarks>
        private void GridLastLine()
        {
            // グリッドの最終行の場合は行番号の最適化する
            if ((dgvMaster.CurrentCell.RowIndex == dgvMaster.Rows.Count - 1) && dgvMaster.CurrentCell.ColumnIndex == (int)DispColumn.NameString)
            {
                // Runs only when the current cell is in the last row's name column; any other
                // position leaves the numbering unchanged.
                LineReNumbering();
            }
        }

        /// <summary>
        /// コントロールの入力可・不可の制御を行う。
        /// </summary>
        private void setButtonEnable()
        {
            // Exactly one selected cell enables add, delete, ▲ and ▼. No selection or several
            // selected cells disable all four.
            try
            {
                // グリッドで選択されたセルが1つの場合は表示順のボタンを有効にする
                if (dgvMaster.SelectedCells.Count == 1)
                {
                    // 行追加
                    btnLineEntry.Enabled = true;
                    // 行削除
                    btnLineDelete.Enabled = true;
                    // 上移動
                    btnDispUp.Enabled = true;
                    // 下移動
                    btnDispDown.Enabled = true;
                }
                else
                {
                    // 行追加
                    btnLineEntry.Enabled = false;
                    // 行削除
                    btnLineDelete.Enabled = false;
                    // 上移動
                    btnDispUp.Enabled = false;
                    // 下移動
                    btnDispDown.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// グリッドのキープレビューイベント
        /// 行の選択時のDeleteキー操作を制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // キーを押下時の処理
            if (e.KeyCode == Keys.Delete)
            {
                // 行が選択されていない場合全選択を解除する
                if (dgvMaster.SelectedCells.Count != 1)
                {
                    // With Delete pressed and other than exactly one cell selected, the selection
                    // is cleared first.
                    dgvMaster.ClearSelection();
                }
            }
        }
        #endregion

        #region ヘルプボタンイベント
        /// <summary>
        /// 操作ガイドヘルプボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Only one help window can be open at a time. helpfrm stays non-null until its
            // FormClosed handler clears it.
            try
            {
                // すでに出されていた場合処理を抜ける

                if (helpfrm != null)
                {
                    // The help window is already open, so no second one is created.
                    return;
                }
                // FormClosed is wired before Show so the field is always reset when the window
                // closes.
                helpfrm = new DataEntry.FrmHelp();
                // ヘルプフォームを閉じるイベント
                helpfrm.FormClosed += new FormClosedEventHandler(this.FrmHelp_FormClosed);
                // 処理番号[資材種類登録　"127"]
                helpfrm.ProcessNo = 127;
                // Shown modeless and owned by this form, so the form stays usable while help is
                // open.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                // ログ出力
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // The field is reset so the button can try again.
                helpfrm.Dispose();
                // Nulling the field lets the next click create a new help window.
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプフォーム終了時処理（helpfrm.FormClosedイベント）
        /// 操作ガイドの終了ボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing and nulling helpfrm lets the help button open a new window, then focus
            // goes back to this form.
            try
            {
                // The help form is disposed once it has closed.
                helpfrm.Dispose();
                // Nulling the field allows the next help click to open a new window.
                helpfrm = null;

                // ガベージコレクションの実行
                System.GC.Collect();
                // フォーカスを最前面へ
                this.Activate();
            }
            catch (Exception ex)
            {
                // ログ出力
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion
    }
}
