/*
 * Loads a saved estimate from the database into the entry screen's tabbed grids and provides
 * helpers for registering checked grid rows as new spec master entries. InitDataLoad clears the
 * screen, sets up pages and headers, then calls InitDispData, which fills the total page from
 * ESTIMATEDATA (LargeDataDisplay) and then builds one tab per ESTIMATEDATABODY row with its
 * ESTIMATEDATADETAIL lines (MiddleSmallDataDisplay). Query rows arrive as object[] entries in an
 * ArrayList, and the SetArraryList2StructDataType1/2/3 helpers turn them into parallel typed
 * lists, using enum name counts as the offset of the joined columns. While loading, bEventStopFlg
 * is set to suppress grid events, and afterwards the change flags m_bChengeAns and m_DataChangeFlg
 * are reset. Grid columns are addressed by fixed index throughout, for example 6 item name, 7 spec
 * name, 9 unit name, 10 unit price and 15 the registration check.
 */
#region using句
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.Master;

using Microsoft.VisualBasic;
#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 見積入力の画面イベントの作成と制御を行うクラス
    /// </summary>
    public partial class FrmEstimateInput : Form
    {
        #region 専用のメソッド
        /// <summary>
        /// 単価登録(小項目を増やす)
        /// </summary>
        /// <param name="iTabCnt"></param>
        private void EntryConstructionSpecMaster( int iTabCnt )
        {
            // Both accessors are created outside the try block so the finally block can close them
            // on every exit path, including the early returns after a rollback.
            IOMConstructionSpec ConstSpecAccess = new IOMConstructionSpec();
            IOMConstructionSpecUnitPrice ConstSpecUnitAccess = new IOMConstructionSpecUnitPrice();

            try
            {
                // Every new spec row is attached to the item code of the page shown on tab
                // iTabCnt.
                int item = m_EntryPage[iTabCnt].ItemCode;

                StringBuilder sbPriKey = new StringBuilder();
                // The key is built from the item code and 0, and it is used to read the item's
                // current highest spec code and display order. New rows are numbered on from these
                // values.
                sbPriKey.Append( ConstSpecAccess.CreatePrimarykeyString( item, 0 ) );
                int iMaxSpecCode = ConstSpecAccess.GetMaxSpecCodeCount( sbPriKey.ToString(), true );
                int iMaxDspOrder = ConstSpecAccess.GetMaxDisplayOrder( sbPriKey.ToString(), true );

                // 追加する登録リストを作成
                List<ConstructionSpecMaster> ConstSpeclist = new List<ConstructionSpecMaster>();
                List<ConstructionSpecUnitPrice> ConstUnitlist = new List<ConstructionSpecUnitPrice>();
                // Only rows that pass ChkGridLineEffectiveness and have their column 15 flag set
                // to true are turned into master records.
                foreach ( DataGridViewRow row in m_EntryPage[iTabCnt].EntryDGV.Rows )
                {

                    if ( ChkGridLineEffectiveness( row, true ) )
                    {
                        // The blank test comes first, so the (bool) cast only runs on a filled
                        // cell. If a filled cell does not hold a bool, the cast throws and the
                        // catch block below handles it.
                        if ( ( CommonMotions.chkCellBlank( row.Cells[15].Value ) == false )
                            && ( (bool)row.Cells[15].Value == true ) )
                        {
                            //小項目マスタ作成
                            ConstructionSpecMaster consSpec = new ConstructionSpecMaster();
                            consSpec.ItemCode = item;
                            consSpec.DeleteFlg = 0;

                            // When the name or spec column is blank, ItemName or SpecName is
                            // simply left unassigned on the new struct.
                            if ( CommonMotions.chkCellBlank( row.Cells[6].Value ) == false )
                            {
                                consSpec.ItemName = CommonMotions.cnvString( row.Cells[6].Value );
                            }
                            if ( CommonMotions.chkCellBlank( row.Cells[7].Value ) == false )
                            {
                                consSpec.SpecName = CommonMotions.cnvString( row.Cells[7].Value );
                            }
                            consSpec.UnitPrice = CommonMotions.cnvDouble( row.Cells[10].Value );         //単価
                            // The prefix increments give each registered row the next free
                            // numbers. For example, if the highest spec code is 12 and the highest
                            // display order is 30, two checked rows get spec codes 13 and 14 and
                            // display orders 31 and 32.
                            consSpec.SpecCode = ++iMaxSpecCode;
                            consSpec.DisplayOrder = ++iMaxDspOrder;
                            ConstSpeclist.Add( consSpec );

                            //小項目単価マスタ作成
                            ConstructionSpecUnitPrice consSpecUnit = new ConstructionSpecUnitPrice();
                            // The unit price record reuses the spec code just assigned, together
                            // with the construction type and the page's component code. This way
                            // the price is stored against the new spec row.
                            consSpecUnit.TypeCode = m_ConstructionBaseInfo.ConstructionType;
                            consSpecUnit.ComponentCode = m_EntryPage[iTabCnt].ComponentCode;
                            consSpecUnit.ItemCode = consSpec.ItemCode;
                            consSpecUnit.SpecCode = consSpec.SpecCode;
                            consSpecUnit.UnitPrice = consSpec.UnitPrice;
                            ConstUnitlist.Add( consSpecUnit );
                        }
                    }
                }
                // Connections are opened and transactions begun only after both lists are
                // complete. An exception while reading the grid therefore happens before any
                // database work starts.
                ConstSpecAccess.connect();
                ConstSpecAccess.beginTran();

                ConstSpecUnitAccess.connect();
                ConstSpecUnitAccess.beginTran();

                // The spec master is inserted first. If that fails, both transactions are rolled
                // back, the user is told, and the column 15 flags stay set so the rows can be
                // retried.
                if ( ConstSpecAccess.InsertAction( ConstSpeclist, false ) == false )
                {
                    //１件マスタに登録できませんでした。
                    MessageBox.Show( "小項目マスタ追加に失敗しました。\n小項目マスタでデータを追加してください。"
                        , "データ作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                    ConstSpecAccess.rollback();
                    ConstSpecUnitAccess.rollback();
                    return;
                }
                // The unit price insert runs only after the spec insert has succeeded. If it
                // fails, both transactions are rolled back, which also undoes the spec rows
                // inserted just before.
                if ( ConstSpecUnitAccess.InsertAction( ConstUnitlist, false ) == false )
                {
                    //１件マスタに登録できませんでした。
                    MessageBox.Show( "小項目単価マスタ追加に失敗しました。\n小項目マスタでデータを追加してください。"
                        , "データ作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                    ConstSpecAccess.rollback();
                    ConstSpecUnitAccess.rollback();
                    return;
                }

                // The two transactions are committed one after the other, spec master first, and
                // only once both inserts have succeeded.
                ConstSpecAccess.commit();
                ConstSpecUnitAccess.commit();

                MessageBox.Show( "小項目マスタ追加を終了しました。"
                    , "データ作成完了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );

                // After a successful commit, every column 15 flag that is true is set to null.
                // Because the selection loop skips blank cells, a second run will not register the
                // same rows again.
                foreach ( DataGridViewRow row in m_EntryPage[iTabCnt].EntryDGV.Rows )
                {

                    if ( ( CommonMotions.chkCellBlank( row.Cells[15].Value ) == false )
                        && ( (bool)row.Cells[15].Value == true ) )
                    {
                        row.Cells[15].Value = null;
                    }
                }

            }
            catch ( Exception procExp )
            {
                // Exceptions are only logged and the user sees no message. The finally block still
                // closes both connections.
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
            }
            finally
            {
                ConstSpecAccess.close();
                ConstSpecAccess = null;

                ConstSpecUnitAccess.close();
                ConstSpecUnitAccess = null;
            }
        }
        /// <summary>
        /// 入力チェック（単価登録用）
        /// </summary>
        /// <param name="iTabCnt">タグ数</param>
        /// <returns></returns>
        private bool CheckConstructionSpecMaster( int iTabCnt )
        {
            try
            {
                // The result starts as true and every individual check is ANDed into it. One
                // failing row makes the whole result false, but the loop still visits and colours
                // every checked row.
                bool bRetValue = true;
                foreach ( DataGridViewRow row in m_EntryPage[iTabCnt].EntryDGV.Rows )
                {
                    bool bChgFlag = true;

                    // Only rows whose column 15 flag is true are validated, which matches the rows
                    // that EntryConstructionSpecMaster will register.
                    if ( ( CommonMotions.chkCellBlank( row.Cells[15].Value ) == false )
                        && ( (bool)row.Cells[15].Value == true ) )
                    {
                        int iNoEnt = 0;
                        // RowFeildCheck is given a fresh iNoEnt for each row, and the value it
                        // sets is not used afterwards.
                        bRetValue &= RowFeildCheck( row, ref iNoEnt, false );

                        //見積項目名の必須入力ﾁｪｯｸ
                        bChgFlag = true;
                        // A blank item name in column 6 fails the check. chgBackColor receives the
                        // outcome so the cell's background reflects it.
                        if ( CommonMotions.cnvString( row.Cells[6].Value ).Length == 0 )
                        {
                            bChgFlag = false;
                        }
                        CommonMotions.chgBackColor( row.Cells[6], bChgFlag, false );
                        bRetValue &= bChgFlag;


                        //単位名の必須入力ﾁｪｯｸ
                        if ( CommonMotions.cnvString( row.Cells[9].Value ).Length == 0 )
                        {
                            bChgFlag = false;
                        }
                        // The unit name in column 9 is coloured with the current bChgFlag value,
                        // and that value is folded into the overall result.
                        CommonMotions.chgBackColor( row.Cells[9], bChgFlag, false );
                        bRetValue &= bChgFlag;
                    }
                }
                // The error message is shown once, after the loop, so the user sees every failing
                // cell coloured before the dialog appears.
                if ( bRetValue == false )
                {
                    MessageBox.Show( "入力項目にエラーがあります、確認してください。"
                        , "データ作成エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                    return bRetValue;
                }
                return bRetValue;       //チェックエラー無し

            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
                // An exception counts as a failed check, so the caller will not go on to register
                // anything.
                return false;
            }
        }
        /// <summary>
        /// 単位名選択
        /// </summary>
        /// <param name="TabCnt">タグ数</param>
        private void ShowUnitNameDiag( int TabCnt )
        {
            // The dialog form is created before the try block so the finally block can dispose it
            // whatever happens.
            FrmUnitMaster frmUnit = new FrmUnitMaster();

            try
            {

                CustomControls.DataGridViewEX dgv = m_EntryPage[TabCnt].EntryDGV;
                // DialogUsed is set before ShowDialog, which blocks until the unit form closes.
                frmUnit.DialogUsed = true;
                frmUnit.ShowDialog();
                // The dialog closes without a DialogResult; a unit was picked only when it holds a
                // name, so a cancelled dialog leaves the cell as it is.
                if ( frmUnit.UnitName.Length == 0 )
                {
                    return;
                }

                // The chosen name goes into column 9 of the grid's current row, not a row passed
                // in by the caller. m_bChengeAns then marks the estimate as edited.
                dgv.CurrentRow.Cells[9].Value = frmUnit.UnitName;
                m_bChengeAns = true;
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
            }
            finally
            {
                frmUnit.Dispose();
                frmUnit = null;
            }
        }
        /// <summary>
        /// 見積グリッドのデータクリア
        /// </summary>
        /// <param name="TabCnt"></param>
        private void GridLockCellDelete( int TabCnt )
        {
            try
            {
                // Only selected cells in column 14 are acted on, and cells in other columns are
                // ignored.
                foreach ( DataGridViewCell cell in m_EntryPage[TabCnt].EntryDGV.SelectedCells )
                {
                    int colIndex = cell.ColumnIndex;

                    switch ( colIndex )
                    {
                        // For a selected column 14 cell in row 3, column 13 of row 3 is set to 0
                        // and the column 14 cell is emptied.
                        case 14:
                            int iCol = 13;
                            m_EntryPage[TabCnt].EntryDGV.Rows[cell.RowIndex].Cells[iCol].Value = 0;
                            cell.Value = string.Empty;
                            break;
                    }
                }
                // The edited flag is set even when none of the selected cells were in column 14.
                m_bChengeAns = true;
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
            }
        }
        #endregion

        #region 専用のメソッド
        /// <summary>
        /// 画面内表示オブジェクトを配列化するメソッド
        /// </summary>
        private void SetDisplayObject()
        {
            // 見積明細のラベルオブジェクトを配列化
            int iCnt = Enum.GetNames( typeof( DispLabel ) ).Length;
            // The array is sized by the number of DispLabel names, and slots 0 to 9 are filled
            // below in that order.
            m_dispLabelControl = new Control[iCnt];
            m_dispLabelControl[0] = lblLabel01;
            m_dispLabelControl[1] = lblLabel02;
            m_dispLabelControl[2] = lblLabel04;
            m_dispLabelControl[3] = lblLabel05;
            m_dispLabelControl[4] = lblLabel06;
            m_dispLabelControl[5] = lblLabel07;
            m_dispLabelControl[6] = lblDispCnt01;
            m_dispLabelControl[7] = lblDispCnt02;
            m_dispLabelControl[8] = lblDispCnt03;
            m_dispLabelControl[9] = lblCellTotal;

            //承認パネルは権限に応じて公開有無が異なるのでまとめて制御する
            m_ApplPnlList.Add( pnlApproval );
            m_ApplPnlList.Add( pnlApprovalButton );
        }
        /// <summary>
        /// 標準的な見積画面表示
        /// <para>１から見積を作成する場合に使用される</para>
        /// </summary>
        /// <returns>true:抽出有り</returns>
        private bool NormalModeExecute()
        {

            // Page 0 is built by CreateComponentLine. When that yields nothing, the form closes
            // itself and the method reports false to its caller.
            try
            {


                //見積データ(１ページ目)
                if ( CreateComponentLine( 0 ) == false )
                {
                    // データ無しでは処理終了(見積表示無し)
                    Close();
                    return false;
                }

                // The rows of the total grid are relabelled with alphabetic line numbers once they
                // exist.
                LineReNumberingAlphaCharacter( dgvEntryData );
                return true;

            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                , CommonMotions.GetMethodName(), procExp.Message );
                // An exception also returns false, but unlike the no-data path it does not close
                // the form.
                return false;
            }

        }
        /// <summary>
        /// 初期表示データ取込み
        /// </summary>
        /// <returns>処理結果</returns>
        private bool InitDataLoad()
        {
            try
            {
                // bRetValue holds InitDispData's result and is what this method returns. On the
                // new-estimate path it therefore stays false even when setup succeeds.
                bool bRetValue = true;

                // 見積画面のオブジェクトクリア
                ClearDisplay();

                //画面でコントロールを作成しているためToolTipはアプリ起動時でなくここで生成する
                toolTip1 = new ToolTip();

                // Page slots must be reserved before DispHeader, because DispHeader sets titles
                // and tab names per page. If DispHeader fails, the method returns false without
                // closing the form.
                SetTopPageToArray();        // シートのページ数をリストに領域を確保する
                if ( !DispHeader() )        // ページ数に応じた各帳票タイトルやタブ名を設定する
                {
                    return false;
                }


                // 見積明細の情報をデータ登録のしてあるページのみ、データ画面へデータを取り込む
                bRetValue = InitDispData();
                // False from InitDispData means no stored estimate could be shown, so the user is
                // offered a new estimate. Cancel closes the form.
                if ( bRetValue == false )
                {
                    //見積登録がされていない場合には新規見積か確認
                    if ( MessageBox.Show( "新規見積りを作成します。", "見積作成"
                        , MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk ) == DialogResult.Cancel )
                    {
                        Close();                        //画面終了
                        return false;
                    }

                    // When TyingFlg is 2, NormalModeExecute is skipped and page 0 is not built
                    // from component lines. The total page is still initialised just below.
                    if ( m_ConstructionBaseInfo.TyingFlg != 2 )
                    {
                        if ( NormalModeExecute() == false )
                        {
                            Close();                        //画面終了
                            return false;
                        }
                    }

                    // An empty list is passed, so InitDispTotalPage sets up the total page with no
                    // stored large items.
                    List<EstimateData> largeEsteData = new List<EstimateData>();

                    InitDispTotalPage( largeEsteData );

                }
                // Counting, totals and the Total-tab button states run for both loaded and new
                // estimates.
                SetDataCount();
                CalculateAllTotal();            //合計金額表示
                AddDelButtonVisibled( CommonDefine.TabCotegory.Total );
                TotalButtonVisibled( CommonDefine.TabCotegory.Total );

                // Both change flags are cleared last, so filling the grids during load is not
                // reported as an unsaved user edit.
                m_bChengeAns = false;
                m_DataChangeFlg = false;

                return bRetValue;
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
                return false;
            }
            finally
            {
                // The finally block re-enables grid events on every exit, including after Close()
                // or an exception.
                bEventStopFlg = false;
            }

        }

        /// <summary>
        /// 工事部品見積データ、もしくは工事部品見積データ明細がデータベースに
        /// データが登録があるのか、それぞれの親行情報 ページ行数から
        /// 工事部位見積データ、もしくは工事部位見積データ明細が存在する
        /// 先頭のページ行数の取得のメソッド
        /// </summary>
        /// <param name="componentCode">工事部品ﾏｽﾀｺｰﾄﾞ</param>
        /// <returns>先頭ページ行数</returns>
        private int GetTotalPageRow( int componentCode )
        {
            try
            {

                // -1 means no row of the total grid matches componentCode.
                int pageRow = -1;
                int count = dgvEntryData.RowCount;
                for ( int i = 0 ; i < count ; i++ )
                {
                    DataGridViewRow row = dgvEntryData.Rows[i];
                    // The scan stops at the first row whose column 6 is null, so rows after a gap
                    // are never examined.
                    if ( CommonMotions.chkObjectIsNull( row.Cells[6].Value ) )
                    {
                        break;
                    }
                    // The first row whose column 3 equals componentCode wins. For example, if
                    // column 3 reads 5, 8, 8, a componentCode of 8 returns 1.
                    if ( componentCode == CommonMotions.cnvInt( row.Cells[3].Value ) )
                    {
                        pageRow = i;
                        break;
                    }
                }
                return pageRow;
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
                // On an exception the method returns 0, which is also a valid row index, unlike
                // the -1 that means not found.
                return 0;
            }
        }
        /// <summary>
        /// データ登録のしてあるページのみ、データ画面へデータを取り込むメソッド
        /// </summary>
        /// <returns>見積データ結果</returns>
        private bool InitDispData()
        {
            // Events are suppressed before any tab or grid is filled, so handlers do not run on
            // rows that are only half loaded.
            bEventStopFlg = true;   //検索後のイベント発生を防止

            // Layout is suspended on the form and the tab control for the whole load and resumed
            // in the finally block.
            this.SuspendLayout();
            TabCollections.SuspendLayout();
            try
            {
                // 見積大項目表示
                if ( !LargeDataDisplay() )
                {
                    // If the large items cannot be shown, the middle and small pages are not
                    // loaded and the caller treats the estimate as new.
                    return false;
                }
                // 見積単品部分表示
                if ( !MiddleSmallDataDisplay() )
                {
                    return false;
                }

                // The request print button is shown only when both loading steps succeed.
                btnRequestPrint.Visible = true;
                return true;
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
                return false;
            }
            finally
            {
                bEventStopFlg = false;      //検索後のイベント発生を防止解除
                // Layout is resumed without an immediate layout pass, in the reverse order of
                // suspension.
                TabCollections.ResumeLayout( performLayout: false );
                this.ResumeLayout( performLayout: false );
            }

        }

        /// <summary>
        /// データ登録のしてある大項目ページのみ、データ画面へデータを取り込む
        /// </summary>
        /// <returns>見積データ結果</returns>
        private bool LargeDataDisplay()
        {
            // largeEsteData is declared outside the try block because the finally block hands it
            // to InitDispTotalPage on every exit.
            IOEstimateData ioAccess = new IOEstimateData();
            IOEstimateDataDetail detAccess = new IOEstimateDataDetail();
            List<EstimateData> largeEsteData = new List<EstimateData>();
            try
            {
                ArrayList DataList = new ArrayList();

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append( "SELECT A.*, B.* FROM ESTIMATEDATA A LEFT JOIN COMPONENTMASTER B ON B.COMPONENTCODE = A.COMPONENTCODE" );
                // Rows are ordered by LineCount so the grid follows the stored line order.
                // m_ConstructionCode is formatted straight into the SQL text.
                sbSql.AppendFormat( " WHERE A.CONSTRUCTIONCODE = {0} ORDER BY A.LineCount", m_ConstructionCode );

                // A failed query or an empty result returns false, which InitDataLoad reads as a
                // new estimate. The finally block still runs InitDispTotalPage with the empty
                // list.
                if ( ioAccess.ExecuteReader( sbSql.ToString(), ref DataList ) == false )
                {
                    return false;
                }
                if ( DataList.Count == 0 )
                {
                    return false;
                }

                // The first page is marked as the Total category before any rows are added to it.
                m_EntryPage[0].Cotegory = CommonDefine.TabCotegory.Total;

                // iRow counts grid rows and advances only for rows that are actually added, while
                // item indexes the lists. The two can drift apart when rows are skipped.
                int iRow = 0;
                EstimateDataDetail largeDet = new EstimateDataDetail();
                List<ComponentMaster> CompList = new List<ComponentMaster>();
                // The two lists are filled in step, one entry per query row, so CompList[item] is
                // the component master row joined to largeEsteData[item].
                SetArraryList2StructDataType1( DataList, ref largeEsteData, ref CompList );

                for ( int item = 0 ; item < largeEsteData.Count ; item++ )
                {
                    double value = 0.0;
                    // Rows whose FixedItemCode is not numeric get no grid line and do not advance
                    // iRow.
                    if ( CommonMotions.chkNumeric( largeEsteData[item].FixedItemCode, ref value ) )
                    {
                        detAccess.ClearStruct( ref largeDet );

                        largeDet.ConstructionCode = largeEsteData[item].ConstructionCode;
                        largeDet.ComponentCode = largeEsteData[item].ComponentCode;
                        largeDet.ItemName = largeEsteData[item].ItemName;
                        largeDet.SpecName = largeEsteData[item].SpecName;
                        // Each large item is shown as one lump-sum line: quantity 1, unit "式", and
                        // its stored PriceValue as the line total.
                        largeDet.UnitCount = 1.0;
                        largeDet.UnitName = "式";
                        largeDet.LineTotal = largeEsteData[item].PriceValue;
                        largeDet.Note = largeEsteData[item].Note;

                        //明細行追加
                        CreateNewLine( dgvEntryData, ref iRow );
                        SetRowClearData( dgvEntryData, iRow );
                        // SetRowData receives the grid row iRow, not the list index item.
                        SetRowData( 0, iRow, largeDet );

                        int iMyValue = largeEsteData[item].MyExpensesFlg;
                        int iInputLock = largeEsteData[item].InputFlg;

                        // The flags come from the joined component master, not from the stored
                        // estimate row.
                        iMyValue = CompList[item].MyExpensesFlg;
                        // A SubitemsFlg of 0 gives lock value 1 and any other value gives 0.
                        // DirectInputFlg 1 then forces 1 regardless. For example, SubitemsFlg 2
                        // with DirectInputFlg 1 ends as 1.
                        if ( CompList[item].SubitemsFlg == 0 )
                        {
                            iInputLock = 1;
                        }
                        else
                        {
                            iInputLock = 0;
                        }
                        //金額直接入力ﾌﾗｸﾞが立っている場合には必ず入力可能にする
                        if ( CompList[item].DirectInputFlg == 1 )
                        {
                            iInputLock = 1;
                        }

                        // Column 13 receives the expenses flag and column 14 the lock value, which
                        // GridLockCellDelete later resets to 0 and empty.
                        dgvEntryData.Rows[iRow].Cells[13].Value = iMyValue;
                        dgvEntryData.Rows[iRow].Cells[14].Value = iInputLock;
                        // Lock value 1 leaves column 11 editable and 0 makes it read-only.
                        if ( iInputLock == 1 )
                        {
                            dgvEntryData.Rows[iRow].Cells[11].ReadOnly = false;
                        }
                        else
                        {
                            dgvEntryData.Rows[iRow].Cells[11].ReadOnly = true;
                        }
                        iRow++;

                    }
                }

                // Once all rows exist, they are relabelled alphabetically, as in
                // NormalModeExecute.
                LineReNumberingAlphaCharacter( dgvEntryData );
                return true;
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
                return false;
            }
            finally
            {
                // The total page is initialised with whatever large items were read, even after a
                // failure or an empty result.
                InitDispTotalPage( largeEsteData );

                ioAccess.close();
                ioAccess = null;
                detAccess.close();
                detAccess = null;
            }

        }

        /// <summary>
        /// ArrayList Data To St EstimateData Type1
        /// </summary>
        /// <param name="DataList">Arry listdata</param>
        /// <param name="LargeList">Struct largeList</param>
        /// <param name="CompList">全データリスト(工事部品)</param>
        private void SetArraryList2StructDataType1( ArrayList DataList, ref List<EstimateData> LargeList, ref List<ComponentMaster> CompList )
        {
            try
            {
                // Count1 is the number of ESTIMATEDATA columns. The COMPONENTMASTER columns from
                // B.* start at that index in each row.
                int Count1 = Enum.GetNames( typeof( IOEstimateData.TableColumn ) ).Length;

                foreach ( object[] colData in DataList )
                {
                    EstimateData item = new EstimateData();
                    // Each field is read at its TableColumn position, which relies on A.*
                    // returning the table's columns in enum order.
                    item.ConstructionCode = CommonMotions.cnvInt( colData[(int)IOEstimateData.TableColumn.ConstructionCode] );
                    item.LineCount = CommonMotions.cnvInt( colData[(int)IOEstimateData.TableColumn.LineCount] );
                    item.ComponentCode = CommonMotions.cnvInt( colData[(int)IOEstimateData.TableColumn.ComponentCode] );
                    item.FixedItemCode = CommonMotions.cnvString( colData[(int)IOEstimateData.TableColumn.FixedItemCode] );
                    item.ItemName = CommonMotions.cnvString( colData[(int)IOEstimateData.TableColumn.ItemName] ); ;
                    item.SpecName = CommonMotions.cnvString( colData[(int)IOEstimateData.TableColumn.SpecName] );
                    item.PriceValue = CommonMotions.cnvDouble( colData[(int)IOEstimateData.TableColumn.PriceValue] );
                    item.Note = CommonMotions.cnvString( colData[(int)IOEstimateData.TableColumn.Note] );
                    item.MyExpensesFlg = CommonMotions.cnvInt( colData[(int)IOEstimateData.TableColumn.MyExpensesFlg] );
                    item.InputFlg = CommonMotions.cnvInt( colData[(int)IOEstimateData.TableColumn.InputFlg] );
                    item.EntryDate = CommonMotions.cnvDate( colData[(int)IOEstimateData.TableColumn.EntryDate] );
                    item.UpdateDate = CommonMotions.cnvDate( colData[(int)IOEstimateData.TableColumn.UpdateDate] );

                    LargeList.Add( item );

                    ComponentMaster compAccess = new ComponentMaster();
                    // For example, if TableColumn had 12 names, the component code would be at
                    // index 12, the display order at 13, and so on up to UpdateDate at 20.
                    compAccess.ComponentCode = CommonMotions.cnvInt( colData[Count1] );
                    compAccess.DisplayOrder = CommonMotions.cnvInt( colData[Count1 + 1] );
                    compAccess.ComponentName = CommonMotions.cnvString( colData[Count1 + 2] );
                    compAccess.SubitemsFlg = CommonMotions.cnvInt( colData[Count1 + 3] );
                    compAccess.DirectInputFlg = CommonMotions.cnvInt( colData[Count1 + 4] );
                    compAccess.MyExpensesFlg = CommonMotions.cnvInt( colData[Count1 + 5] );
                    compAccess.DeleteFlg = CommonMotions.cnvInt( colData[Count1 + 6] );
                    compAccess.EntryDate = CommonMotions.cnvDate( colData[Count1 + 7] );
                    compAccess.UpdateDate = CommonMotions.cnvDate( colData[Count1 + 8] );
                    CompList.Add( compAccess );
                }
            }
            catch ( Exception procExp )
            {
                // Exceptions are only logged, so the caller continues with whatever entries were
                // added before the failure.
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
            }
        }
        /// <summary>
        /// データ登録のしてある中・小項目をのみ、データ画面へデータを取り込むメソッド
        /// <para>伝票作成型の見積でも同じ。</para>
        /// </summary>
        /// <returns>見積データ結果</returns>
        private bool MiddleSmallDataDisplay()
        {
            IOEstimateDataBody ioAccess = new IOEstimateDataBody();
            IOEstimateDataDetail detAccess = new IOEstimateDataDetail();
            IOMConstructionItem mciAccess = new IOMConstructionItem();
            IOMComponentLink mclAccess = new IOMComponentLink();
            try
            {
                List<EstimateDataBody> MiddleList = new List<EstimateDataBody>();
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append( "SELECT" );
                sbSql.Append( " A.*" );
                // B.CNT and B.COMPONENTCODE follow A.* in each row. SetArraryList2StructDataType2
                // reads them at Count1 and Count1 + 1.
                sbSql.Append( ", B.CNT" );
                sbSql.Append( ", B.COMPONENTCODE" );
                sbSql.Append( " FROM" );
                sbSql.Append( " ESTIMATEDATABODY A" );
                sbSql.Append( " LEFT JOIN(SELECT" );
                sbSql.Append( "                BBB.CONSTRUCTIONCODE" );
                sbSql.Append( "              , BBB.COMPONENTCODE" );
                sbSql.Append( "              , COUNT(*) As CNT" );
                sbSql.Append( "           FROM ESTIMATEDATABODY BBB" );
                sbSql.AppendFormat( "     WHERE BBB.CONSTRUCTIONCODE = {0}", m_ConstructionCode );
                // The subquery counts body rows per component code for this construction, and the
                // join matches each body row to its component's count.
                sbSql.Append( "           GROUP BY BBB.COMPONENTCODE) AS B" );
                sbSql.Append( " On B.CONSTRUCTIONCODE = A.ConstructionCode" );
                sbSql.Append( " And B.COMPONENTCODE = A.COMPONENTCODE" );
                sbSql.AppendFormat( " WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode );
                // Body rows are processed in PAGECOUNT order, which sets the order in which tabs
                // are created.
                sbSql.Append( " ORDER BY A.PAGECOUNT" );

                ArrayList DataList = new ArrayList();

                if ( ioAccess.ExecuteReader( sbSql.ToString(), ref DataList ) == false )
                {
                    return false;
                }
                if ( DataList.Count == 0 )  //データは無しはここで抜ける
                {
                    // Having no middle or small pages is still success, so an estimate with only
                    // large items loads normally.
                    return true;
                }

                // iPageCount is the page index, with 0 being the total page. It is incremented
                // before CreateTab, which receives it by reference and may change it.
                int iPageCount = 0;
                // Postalpha is bumped for every Category 1 row except the first list row. If rows
                // 0, 1 and 3 are Category 1, they get 0, 1 and 2.
                int Postalpha = 0;
                List<KeyValuePair<int, int>> linkList = new List<KeyValuePair<int, int>>();
                List<EstimateDataDetail> detList = new List<EstimateDataDetail>();
                List<ConstructionItemMaster> itemList = new List<ConstructionItemMaster>();   //親持ちの工事項目リスト
                List<string> subConstractor = new List<string>();      //親持ちの協力業者リスト

                SetArraryList2StructDataType2( DataList, ref MiddleList, ref linkList );  //ArraryList->Struct

                for ( int i = 0 ; i < MiddleList.Count ; i++ )     //計データ明細
                {
                    iPageCount++;

                    bool bParentPage = true;
                    if ( MiddleList[i].Category == 1 )
                    {
                        if ( i != 0 )
                        {
                            Postalpha++;
                        }

                        // When the joined count column converts to 0, the page is created as not
                        // being a parent page.
                        if ( linkList[i].Key == 0 )
                        {
                            bParentPage = false;
                        }
                    }
                    CreateTab( (CommonDefine.TabCotegory)MiddleList[i].Category
                                , MiddleList[i].ComponentCode, MiddleList[i].ItemCode
                                , ref iPageCount, MiddleList[i].UnionComponentCode, 0, bParentPage );

                    // The tab title receives the alphabetic label converted from Postalpha, along
                    // with the stored detail line count.
                    CreateTabSetTitle( (CommonDefine.TabCotegory)MiddleList[i].Category
                        , MiddleList[i].PageTitle, iPageCount, MiddleList[i].ComponentCode
                            , CommonMotions.cnvNumberToAlphaCharacter( Postalpha ), MiddleList[i].DetailLineCount );

                    // The three lists are reused for each page, so they are emptied before the
                    // next page's detail query fills them.
                    detList.Clear();
                    itemList.Clear();
                    subConstractor.Clear();

                    sbSql.Clear();
                    sbSql.Append( "SELECT A.*, B.*, C.COMPANYNAME FROM ESTIMATEDATADETAIL A" );
                    sbSql.Append( " LEFT JOIN CONSTRUCTIONITEMMASTER B ON B.ITEMCODE = A.ITEMCODE" );
                    sbSql.Append( " LEFT JOIN SUBCONTRACTORMASTER C ON C.COMPANYCODE = A.COMPANYCODE" );
                    // Details are fetched per page using the body row's own construction code and
                    // page count, in line order.
                    sbSql.AppendFormat( " WHERE A.CONSTRUCTIONCODE = {0} AND A.PAGECOUNT = {1}", MiddleList[i].ConstructionCode, MiddleList[i].PageCount );
                    sbSql.Append( " Order By A.PAGECOUNT, A.LINECOUNT" );

                    ArrayList DetaList = new ArrayList();

                    //見積明細データをコレクションリストに取込む
                    if ( ( detAccess.ExecuteReader( sbSql.ToString(), ref DetaList ) != false )
                        && ( DetaList.Count > 0 ) )
                    {
                        // detList, itemList and subConstractor are filled in step, so index j
                        // refers to the same detail row in all three.
                        SetArraryList2StructDataType3( DetaList, ref detList, ref itemList, ref subConstractor );  //ArraryList->Struct

                        int iRow = 0;
                        // The page's grid layout is suspended only in this branch and resumed at
                        // its end. A page whose query fails or returns nothing gets an empty tab.
                        m_EntryPage[iPageCount].EntryDGV.SuspendLayout();
                        for ( int j = 0 ; j < detList.Count ; j++ )    //見積明細ページ作成
                        {
                            m_EntryPage[iPageCount].EntryDGV.CreateNewLine( ref iRow );        //行追加
                            SetRowClearData( m_EntryPage[iPageCount].EntryDGV, iRow );
                            // Only Component pages take their flags from the item master, and
                            // other categories keep the stored values.
                            if ( m_EntryPage[iPageCount].Cotegory == CommonDefine.TabCotegory.Component )
                            {
                                //＊非直接入力「Subitems_flg」が0：入力不可「SubItems」
                                //ただしItemCode=0の場合はﾏｽﾀ未登録の為入力可
                                if ( detList[j].ItemCode == 0 ) detList[j].InputFlg = 1;

                                //工事部品マスタの設定
                                detList[j].MyExpensesFlg = itemList[j].MyExpensesFlg;
                                // SubitemsFlg 0 gives InputFlg 1 and anything else gives 0. Where
                                // the master column was blank, SubitemsFlg was derived from the
                                // stored InputFlg, so a stored 1 stays 1 and any other value
                                // becomes 0.
                                if ( itemList[j].SubitemsFlg == 0 )
                                {
                                    detList[j].InputFlg = 1;
                                }
                                else
                                {
                                    detList[j].InputFlg = 0;
                                }
                            }
                            // Each detail row is written with the subcontractor name read at the
                            // same index.
                            SetItemWorkRowData( iPageCount, iRow, detList[j], subConstractor[j], false );
                            iRow++;
                        }
                        // Line renumbering runs only on Category 1 pages whose SubItems flag is
                        // set.
                        if ( MiddleList[i].Category == 1 )
                        {
                            if ( m_EntryPage[iPageCount].SubItems )
                            {
                                LineReNumbering( m_EntryPage[iPageCount].EntryDGV );
                            }
                        }
                        m_EntryPage[iPageCount].EntryDGV.ResumeLayout( performLayout: false );
                    }
                }

                // True is returned even if some pages' detail queries failed or came back empty.
                return true;
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
                return false;
            }
            finally
            {
                // All four accessors are closed in the finally block, whether the method returns
                // normally or throws.
                ioAccess.close();
                ioAccess = null;
                detAccess.close();
                detAccess = null;

                mciAccess.close();
                mciAccess = null;
                mclAccess.close();
                mclAccess = null;
            }

        }

        /// <summary>
        /// ArrayList Data To St EstimateData Type2
        /// </summary>
        /// <param name="DataList">Arry listdata </param>
        /// <param name="MiddleList">Struct middleList</param>
        /// <param name="linkList">List kerylink</param>
        private void SetArraryList2StructDataType2( ArrayList DataList, ref List<EstimateDataBody> MiddleList, ref List<KeyValuePair<int, int>> linkList )
        {
            try
            {
                // Count1 is the number of ESTIMATEDATABODY columns, so the extra CNT and
                // COMPONENTCODE columns sit at Count1 and Count1 + 1.
                int Count1 = Enum.GetNames( typeof( IOEstimateDataBody.TableColumn ) ).Length;

                foreach ( object[] colData in DataList )
                {
                    EstimateDataBody item = new EstimateDataBody();
                    item.ConstructionCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataBody.TableColumn.ConstructionCode] );
                    item.PageCount = CommonMotions.cnvInt( colData[(int)IOEstimateDataBody.TableColumn.PageCount] );
                    item.Category = CommonMotions.cnvInt( colData[(int)IOEstimateDataBody.TableColumn.Category] );
                    item.UnionComponentCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataBody.TableColumn.UnionComponentCode] );
                    item.ComponentCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataBody.TableColumn.ComponentCode] );
                    item.ItemCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataBody.TableColumn.ItemCode] );
                    item.SelectComponent = CommonMotions.cnvInt( colData[(int)IOEstimateDataBody.TableColumn.SelectComponent] );
                    item.PageTitle = CommonMotions.cnvString( colData[(int)IOEstimateDataBody.TableColumn.PageTitle] );
                    item.DetailLineCount = CommonMotions.cnvInt( colData[(int)IOEstimateDataBody.TableColumn.DetailLineCount] );
                    item.EntryDate = CommonMotions.cnvDate( colData[(int)IOEstimateDataBody.TableColumn.EntryDate] );
                    item.UpdateDate = CommonMotions.cnvDate( colData[(int)IOEstimateDataBody.TableColumn.UpdateDate] );

                    MiddleList.Add( item );

                    // The pair's Key is the per-component count and its Value is the joined
                    // component code. MiddleSmallDataDisplay reads only the Key.
                    KeyValuePair<int, int> kpLink = new KeyValuePair<int, int>(
                                CommonMotions.cnvInt( colData[Count1] ),
                                CommonMotions.cnvInt( colData[Count1 + 1] ) );
                    // linkList grows in step with MiddleList, so linkList[i] belongs to
                    // MiddleList[i].
                    linkList.Add( kpLink );
                }
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
            }
        }

        /// <summary>
        /// ArrayList Data To St EstimateData Type3
        /// </summary>
        /// <param name="DataList">Arry listdata </param>
        /// <param name="SmallList">>Struct SmallList</param>
        /// <param name="MciList">工事項目ﾏｽﾀ、リスト</param>
        /// <param name="SubConstr">協力業者名</param>
        private void SetArraryList2StructDataType3( ArrayList DataList,
            ref List<EstimateDataDetail> SmallList, ref List<ConstructionItemMaster> MciList, ref List<string> SubConstr )
        {
            try
            {
                // Count1 is where the CONSTRUCTIONITEMMASTER columns from B.* begin. Count2 is the
                // number of those columns, so C.COMPANYNAME sits at Count1 + Count2.
                int Count1 = Enum.GetNames( typeof( IOEstimateDataDetail.TableColumn ) ).Length;
                int Count2 = Enum.GetNames( typeof( IOMConstructionItem.NameColumn ) ).Length;

                foreach ( object[] colData in DataList )
                {
                    EstimateDataDetail item = new EstimateDataDetail();
                    item.ConstructionCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.ConstructionCode] );
                    item.PageCount = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.PageCount] );
                    item.LineCount = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.LineCount] );
                    item.DataType = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.DataType] );
                    item.ComponentCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.ComponentCode] );
                    item.ItemCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.ItemCode] );
                    item.SpecCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.SpecCode] );
                    item.ItemName = CommonMotions.cnvString( colData[(int)IOEstimateDataDetail.TableColumn.ItemName] );
                    item.SpecName = CommonMotions.cnvString( colData[(int)IOEstimateDataDetail.TableColumn.SpecName] );
                    item.UnitCount = CommonMotions.cnvDouble( colData[(int)IOEstimateDataDetail.TableColumn.UnitCount] );
                    item.UnitName = CommonMotions.cnvString( colData[(int)IOEstimateDataDetail.TableColumn.UnitName] );
                    item.UnitPrice = CommonMotions.cnvDouble( colData[(int)IOEstimateDataDetail.TableColumn.UnitPrice] );
                    item.LineTotal = CommonMotions.cnvDouble( colData[(int)IOEstimateDataDetail.TableColumn.LineTotal] );
                    item.Note = CommonMotions.cnvString( colData[(int)IOEstimateDataDetail.TableColumn.Note] );
                    item.CompanyCode = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.CompanyCode] );
                    item.MyExpensesFlg = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.MyExpensesFlg] );
                    item.InputFlg = CommonMotions.cnvInt( colData[(int)IOEstimateDataDetail.TableColumn.InputFlg] );
                    item.EntryDate = CommonMotions.cnvDate( colData[(int)IOEstimateDataDetail.TableColumn.EntryDate] );
                    item.UpdateDate = CommonMotions.cnvDate( colData[(int)IOEstimateDataDetail.TableColumn.UpdateDate] );

                    SmallList.Add( item );      //工事項目明細

                    ConstructionItemMaster itemAccess = new ConstructionItemMaster();
                    // The item master fields are read in the table's column order, starting with
                    // ItemCode at Count1.
                    itemAccess.ItemCode = CommonMotions.cnvInt( colData[Count1] );
                    itemAccess.DisplayOrder = CommonMotions.cnvInt( colData[Count1 + 1] );
                    itemAccess.ItemName = CommonMotions.cnvString( colData[Count1 + 2] );

                    object ParentItemSubFlg = colData[Count1 + 3];
                    // When the item master's SubitemsFlg column converts to an empty string, the
                    // flag is derived from the detail row instead of being read.
                    if ( CommonMotions.cnvString( ParentItemSubFlg ).Length < 1 )
                    {
                        // A detail InputFlg of 1 gives SubitemsFlg 0 and any other value gives 1.
                        // MiddleSmallDataDisplay then turns SubitemsFlg 0 back into InputFlg 1.
                        itemAccess.SubitemsFlg = ( item.InputFlg == 1 ) ? 0 : 1;
                    }
                    else
                    {
                        itemAccess.SubitemsFlg = CommonMotions.cnvInt( ParentItemSubFlg );
                    }
                    itemAccess.MyExpensesFlg = CommonMotions.cnvInt( colData[Count1 + 4] );
                    itemAccess.DeleteFlg = CommonMotions.cnvInt( colData[Count1 + 5] );
                    itemAccess.EntryDate = CommonMotions.cnvDate( colData[Count1 + 6] );
                    itemAccess.UpdateDate = CommonMotions.cnvDate( colData[Count1 + 7] );
                    MciList.Add( itemAccess );      //工事項目ﾏｽﾀ

                    // The subcontractor name is added for every row, blank or not, so SubConstr
                    // stays aligned with SmallList and MciList.
                    string subCompany = CommonMotions.cnvString( colData[(int)Count1 + (int)Count2] );
                    SubConstr.Add( subCompany );    //協力業者マスタ
                }
            }
            catch ( Exception procExp )
            {
                logger.ErrorFormat( "システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(), procExp.Message );
            }
        }
        #endregion
    }
}
