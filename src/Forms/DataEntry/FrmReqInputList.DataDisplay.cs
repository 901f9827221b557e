/*
 * Loads the list for the form: it sets the period range and default, fills the grid rows, restores
 * the scroll, cursor and sort state that SubProcessExecute saved, and adjusts column widths when
 * the window is maximized or restored. DataDisplay runs CreateInitSQL's query and passes the rows
 * to SetToGridData. InitDataLoad calls it once at load and then reapplies the saved state.
 * InitDisplayStyle must run before CellSizeChangesWhenChangingScreenSize, because the latter adds
 * extra width on top of the widths it records.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using DB.IOAccess;
    using CustomControls;
    using Common;

    /// <summary>
    /// 更新系メニュー：請求書作成用依頼書一覧クラス
    /// </summary>
    public partial class FrmReqInputList
    {
        /// <summary>
        /// 営業期のデータをDBから取得する
        /// </summary>
        private void SetInitnumUDConstPro()
        {
            // Runs from Load before SetControlEvent attaches numUDConstPro_ValueChanged, so
            // setting Value here does not trigger a reload. A default period outside the fetched
            // range makes the NumericUpDown throw, and the error is only logged.
            try
            {
                int nFrom = 0;
                int nTo = 0;

                // 営業期の範囲を取得
                CommonMotions.GetPeriodYearMinMax(ref nFrom, ref nTo);

                this.numUDConstPro.Minimum = nFrom;
                this.numUDConstPro.Maximum = nTo;
                this.numUDConstPro.Value = CommonMotions.GetPeriodYear();

                // 期情報をセットする
                CommonMotions.SetSerchTitle(this.label4, this.label7, this.numUDConstPro, this.label5);

            }
            catch ( Exception err )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), err.Message );
            }
        }

        /// <summary>
        /// 表示するデータ取得
        /// </summary>
        private void DataDisplay()
        {
            IOConstructionBaseInfo clsIO = new IOConstructionBaseInfo();
            try
            {
                // ソート無し
                foreach ( DataGridViewColumn obj in this.dgvEntry.Columns )
                {
                    // Sorting is switched off for the refill, and afterwards it is switched back
                    // on for every column whatever the row count.
                    obj.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                dgvEntry.Rows.Clear();
                // SQL作成
                StringBuilder strSQL = new StringBuilder();
                CreateInitSQL(ref strSQL);
                // 取得データ
                ArrayList arData = new ArrayList();
                // When the read fails, the grid stays empty apart from the padding added in
                // finally.
                if ( clsIO.ExecuteReader( strSQL.ToString(), ref arData, true ) )
                {
                    // 一覧作成
                    SetToGridData( arData );
                }

                // 取得件数が初期行数を超える場合
                if ( CommonDefine.s_MaxInitLineCount < arData.Count )
                {
                    // ソート可
                    foreach ( DataGridViewColumn obj in this.dgvEntry.Columns )
                    {
                        obj.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
                else
                {
                    // ソート可
                    foreach ( DataGridViewColumn obj in this.dgvEntry.Columns )
                    {
                        obj.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
            }
            catch ( Exception err )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), err.Message );
            }
            finally
            {
                // The padding runs in finally, so the grid shows at least s_MaxInitLineCount rows
                // even after an error. For a minimum of 30 with 12 rows read, 18 blank rows are
                // added.
                clsIO.close();
                clsIO = null;

                // 初期行数を○行を確保する
                if ( CommonDefine.s_MaxInitLineCount > this.dgvEntry.RowCount )
                {
                    this.dgvEntry.RowCount += CommonDefine.s_MaxInitLineCount - this.dgvEntry.RowCount;
                }
            }
        }

        /// <summary>
        /// 一覧の初期表示処理
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                DataGridViewEX dgv = this.dgvEntry;
                // nPoint is this form's slot in ClsExcute.ProcControlPara. In that slot,
                // IntSaveParameter holds, in order, the department, the person, the scroll row and
                // the current row, followed by the sort column and the sort order only if the grid
                // was sorted. More than 3 entries means the scroll and cursor can be restored;
                // more than 4 means the sort pair is there, where a saved 1 means ascending and
                // anything else descending.
                int nPoint = ClsExcute.GetNowProcessPoint();

                string strList = string.Empty;

                // 「完了後」 or 「出来高」文字をタイトルに反映する
                switch (m_ExecuteSubFlg)
                {
                    case 0:
                        strList = "（完了後）";
                        break;

                    case 1:
                        strList = "（出来高）";
                        break;
                }

                // The title is the process name for m_ExecuteFlg with "－" removed, followed by the
                // billing type. A type other than 0 or 1 adds nothing.
                this.lblProcessTitil.Text = string.Format("{0}{1}", ClsExcute.ProcessExecuteName[this.m_ExecuteFlg].Replace("－", ""), strList);

                // データを一度取得する
                DataDisplay();

                // プロセス制御で保持しているパラメーターがあれば表示位置を復元する
                if (ClsExcute.ProcControlPara[nPoint].IntSaveParameter.Count > 3)
                {
                    // スクロール
                    dgv.FirstDisplayedScrollingRowIndex = ClsExcute.ProcControlPara[nPoint].IntSaveParameter[2];

                    // カーソル行
                    dgv.Rows[ClsExcute.ProcControlPara[nPoint].IntSaveParameter[3]].Selected = true;
                }

                // ソートの復元
                if (ClsExcute.ProcControlPara[nPoint].IntSaveParameter.Count > 4)
                {
                    // ソート列
                    DataGridViewColumn obj = dgv.Columns[ClsExcute.ProcControlPara[nPoint].IntSaveParameter[4]];

                    // ソートの向きを取得
                    ListSortDirection sortDirection = (ClsExcute.ProcControlPara[nPoint].IntSaveParameter[5] == 1)
                        ? ListSortDirection.Ascending
                        : ListSortDirection.Descending;

                    // 指定された列をソートする
                    dgv.Sort(obj, sortDirection);
                }
            }
            catch (Exception err)
            {
                // エラー出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 画面表示スタイルの保持
        /// </summary>
        private void InitDisplayStyle()
        {
            // Hidden columns are never recorded, so their entries in m_CellSize stay 0.
            try
            {
                // 画面表示中の幅
                m_FormWidthSize = this.Width;

                DataGridViewEX dgv = this.dgvEntry;
                // グリッドの幅
                m_GridWidthSize = dgv.Width;

                // グリッドの列数
                int columnCount = dgv.ColumnCount;

                // セルの表示幅初期値を格納する配列
                m_CellSize = new int[columnCount];

                // セルの表示幅初期値を配列に格納する
                foreach ( DataGridViewColumn obj in dgv.Columns )
                {
                    if ( obj.Visible )
                    {
                        m_CellSize[obj.Index] = obj.Width;
                    }
                }
            }
            catch ( Exception err )
            {
                // エラー出力
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), err.Message );
            }
        }

        /// <summary>
        /// 画面表示変更時の表示スタイルを設定する
        /// </summary>
        /// <param name="bNormal">通常表示の場合は「true」</param>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            try
            {
                // At normal size the recorded widths are restored. When maximized, the same extra
                // width is added to every visible column.
                DataGridViewEX dgv = this.dgvEntry;
                // 表示可能な列数
                int iVisibleCellCount = 0;
                // 列ごとの補正幅
                int iAddCellSize = 0;

                if ( !bNormal )
                {
                    // 最大化の場合

                    // 列幅の合計
                    int iCellSizeValue = 0;

                    // 非表示列の幅の合計
                    int iNotVisibleSize = 0;

                    // 可視列を数える
                    for ( int i = 0; i < m_CellSize.Length; i++ )
                    {
                        iCellSizeValue += m_CellSize[i];
                        if ( dgv.Columns[i].Visible )
                        {
                            iVisibleCellCount++;
                        }
                        else
                        {
                            // Hidden widths are subtracted from the recorded grid width below.
                            // InitDisplayStyle leaves them at 0, so this matters only if a
                            // column's visibility changed after load.
                            iNotVisibleSize += m_CellSize[i];
                        }
                    }

                    // 増えたグリッド幅を可視列数で割って列ごとの補正幅とする
                    iAddCellSize = ( dgv.Width - ( m_GridWidthSize - iNotVisibleSize ) ) / iVisibleCellCount;
                }

                // 横幅を可変させる
                for ( int i = 0; i < dgv.ColumnCount; i++ )
                {
                    if ( !dgv.Columns[i].Visible )
                    {
                        continue;
                    }
                    // Example: a grid recorded at 1260 and maximized to 1900, with 8 visible
                    // columns, gives (1900 - 1260) / 8 = 80 added to each. Integer division drops
                    // any remainder.
                    dgv.Columns[i].Width = m_CellSize[i] + iAddCellSize;
                }
            }
            catch ( Exception err )
            {
                // エラー出力
                logger.ErrorFormat( "システムエラー：{0}：{1}", CommonMotions.GetMethodName( 1 ), err.Message );
            }
        }
    }
}
