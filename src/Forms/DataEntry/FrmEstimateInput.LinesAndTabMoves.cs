/*
 * Builds and maintains a three-level estimate tree spread over tab pages. Page 0 is the Total page
 * (its grid is dgvEntryData); its rows can own Component pages, and Component rows can own Item
 * pages. Adding lines opens a selection dialog, turns each picked master record into an
 * EstimateDataDetail, and hands it to CreateNewTabAndRow, which writes the grid row and creates
 * the child page. m_EntryPage must stay index-aligned with TabCollections.TabPages, so moves and
 * removals change both. Lookups between rows and pages match component and item codes in grid
 * columns 3 and 4, and SetDataCount refreshes the count labels after each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using System.Drawing;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmEstimateInput : Form
    {
        #region プライベートコンポーネント変数定義

        #endregion

        #region プライベート定数定義

        #endregion        

        #region パブリック列挙型定義        

        #endregion

        #region プライベート列挙型定義

        #endregion

        #region プライベート構造体定義

        #endregion

        #region クラス定義

        #endregion

        #region コンストラクタ

        #endregion

        #region メソッド

        #region 大項目追加処理
        /// <summary>
        /// 大項目 [ 要素明細（大）] 追加処理
        /// </summary>
        /// <param name="TabCnt">タブ：TabIndex 現在のページ</param>
        /// <param name="RowCnt">行：Index=0～</param>
        /// <returns></returns>
        private DialogResult CreateItemLine(int TabCnt, int RowCnt)
        {
            // The dialog is created before the try so that the finally block can dispose it on
            // every exit, including the early returns.
            FrmConstructionItemDiag _ConstructionItemDiag = new FrmConstructionItemDiag();

            DialogResult ret = DialogResult.None;

            // Layout stays suspended while rows and pages are added; the ResumeLayout in finally
            // always balances it.
            TabCollections.SuspendLayout();
            try
            {
                // The component code of the current page is assigned before DataExistCheck is
                // read.
                _ConstructionItemDiag.ComponentCode = m_EntryPage[TabCnt].ComponentCode;

                // 大項目ヘッダー行が存在しない場合には即リターン
                if (_ConstructionItemDiag.DataExistCheck == false)
                {
                    // Returning Cancel here still runs the finally block, so layout resumes and
                    // the counts are refreshed.
                    return DialogResult.Cancel;
                }
                // Item codes (column 4) of rows that pass ChkGridLineEffectiveness with true go to
                // the dialog as ItemCodeArray.
                List<int> _SelectedItems = new List<int>();
                // 使用中の大項目候補一覧[格納を行う。
                foreach (DataGridViewRow dgr in m_EntryPage[TabCnt].EntryDGV.Rows)
                {
                    if (ChkGridLineEffectiveness(dgr, true))
                    {
                        _SelectedItems.Add(CommonMotions.cnvInt(dgr.Cells[4].Value));
                    }
                }

                _ConstructionItemDiag.ItemCodeArray = _SelectedItems;

                // The outcome is read from EndButton afterwards, not from the value ShowDialog
                // returns.
                _ConstructionItemDiag.ShowDialog();

                ret = _ConstructionItemDiag.EndButton;

                // Any result other than OK is passed back to the caller unchanged and nothing is
                // inserted.
                if (ret != DialogResult.OK)
                {
                    return ret;
                }

                // 選択された工事要素データの取得を行う。
                List<ConstructionItemMaster> _Items = _ConstructionItemDiag.ConstructionItem;

                // 一件も選択されていない場合は戻る
                if (_Items.Count == 0)
                {
                    // With an empty selection the method returns OK and adds no rows.
                    return ret;
                }

                // bEventStopFlg is raised around the bulk insert and lowered again at the end of
                // the normal path.
                bEventStopFlg = true;

                // RowMax starts at the selected row. CreateNewTabAndRow adds one to it per call,
                // so item n is requested at RowCnt + n.
                int RowMax = RowCnt;
                int WorkTabCnt = 0;

                // A result of 0 from GetInsertTabCount is treated as "no position", and the new
                // pages then start right after the current page. For example, TabCnt 2 gives
                // WorkTabCnt 3.
                WorkTabCnt = GetInsertTabCount(TabCnt, RowCnt);

                if (WorkTabCnt == 0)
                {
                    WorkTabCnt = TabCnt + 1;
                }

                // Each selected item adds one row to the current Component page and, unless its
                // master says it has no sub-items, one Item page. WorkTabCnt advances only when a
                // page is actually created.
                for (int cnt = 0; cnt < _Items.Count; cnt++)
                {
                    EstimateDataDetail _EstimateData = new EstimateDataDetail();

                    // New rows start as a quantity of one "式" with SpecCode, unit price and line
                    // total all zero. The item name doubles as the title of the new tab.
                    _EstimateData.ConstructionCode = m_ConstructionCode;
                    _EstimateData.ComponentCode = m_EntryPage[TabCnt].ComponentCode;
                    _EstimateData.ItemCode = _Items[cnt].ItemCode;
                    _EstimateData.SpecCode = 0;
                    _EstimateData.ItemName = _Items[cnt].ItemName;
                    _EstimateData.UnitCount = 1;
                    _EstimateData.UnitName = "式";
                    _EstimateData.UnitPrice = 0;
                    _EstimateData.LineTotal = 0;
                    _EstimateData.MyExpensesFlg = _Items[cnt].MyExpensesFlg;

                    // The Component category makes CreateNewTabAndRow write the row with
                    // SetItemWorkRowData and give the child page the Item category.
                    CreateNewTabAndRow(CommonDefine.TabCotegory.Component, _EstimateData, TabCnt, ref WorkTabCnt, ref RowMax);
                }

                bEventStopFlg = false;

                return ret;
            }
            catch (Exception er)
            {
                // Exceptions are logged with the method name and reported as DialogResult.None,
                // the same value used when nothing happened.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
                return DialogResult.None;
            }
            finally
            {
                // 住宅要素用ダイアログの破棄
                _ConstructionItemDiag.Dispose();
                _ConstructionItemDiag = null;
                TabCollections.ResumeLayout();
                // Counts are refreshed on every exit, including the early returns and exceptions.
                SetDataCount();
            }
        }
        #endregion

        #region 中項目追加処理
        /// <summary>
        /// 中項目 [ 工事項目（中）] 追加処理
        /// </summary>
        /// <param name="RowCnt">行：Index=0～</param>
        /// <returns></returns>
        private bool CreateComponentLine(int RowCnt)
        {
            // The dialog is disposed in finally, which covers every return below.
            FrmComponentDiag cmpinpt = new FrmComponentDiag();

            DialogResult ret = DialogResult.None;

            IOMComponent _IOMC = new IOMComponent();

            TabCollections.SuspendLayout();

            try
            {
                // 大項目ヘッダー行が存在しない場合には即リターン
                if (cmpinpt.DataExistCheck == false)
                {
                    // False here means the dialog had no data to offer; it is not a cancel.
                    return false;
                }

                // WorkTabCount stays 0, so new rows always go to the Total page whatever tab the
                // caller was on.
                int WorkTabCount = 0;
                List<int> _SelectedItems = new List<int>();
                //使用中の中項目候補一覧の格納を行う。
                cmpinpt.ConstrTypeCode = m_ConstructionBaseInfo.ConstructionType;
                // Component codes (column 3) of Total-page rows that pass ChkGridLineEffectiveness
                // with false are handed to the dialog.
                foreach (DataGridViewRow dgr in m_EntryPage[WorkTabCount].EntryDGV.Rows)
                {
                    if (ChkGridLineEffectiveness(dgr, false))
                    {
                        _SelectedItems.Add(CommonMotions.cnvInt(dgr.Cells[3].Value));
                    }
                }
                cmpinpt.ComponentInput = _SelectedItems;

                cmpinpt.ShowDialog();

                ret = cmpinpt.EndButton;

                // None gives false, and Cancel gives true with nothing added. Any other EndButton
                // value goes on to insertion.
                if (ret == DialogResult.None)
                {
                    return false;
                }

                if (ret == DialogResult.Cancel)
                {
                    return true;
                }

                // No empty-list check is made: with nothing selected the loop below runs zero
                // times.
                List<ComponentMaster> _Components = cmpinpt.ComponentOutPut;

                bEventStopFlg = true;

                int RowMax = RowCnt;
                int WorkTabCnt = 0;

                // The same fallback as in CreateItemLine applies: 0 from GetInsertTabCount places
                // the first new page at index 1, right after the Total page.
                WorkTabCnt = GetInsertTabCount(WorkTabCount, RowCnt);

                if (WorkTabCnt == 0)
                {
                    WorkTabCnt = WorkTabCount + 1;
                }

                for (int cnt = 0; cnt < _Components.Count; cnt++)
                {
                    EstimateDataDetail _EstimateData = new EstimateDataDetail();

                    // ItemCode and SpecCode are not assigned here. The Total category makes
                    // CreateNewTabAndRow write the row with SetRowData and create a Component page
                    // keyed by ComponentCode.
                    _EstimateData.ConstructionCode = m_ConstructionCode;
                    _EstimateData.ComponentCode = _Components[cnt].ComponentCode;
                    _EstimateData.ItemName = _Components[cnt].ComponentName;
                    _EstimateData.UnitCount = 1;
                    _EstimateData.UnitName = "式";
                    _EstimateData.LineTotal = 0;
                    _EstimateData.MyExpensesFlg = _Components[cnt].MyExpensesFlg;

                    // 大項目以下　（大項目、中項目、工事項目） を追加する。
                    CreateNewTabAndRow(CommonDefine.TabCotegory.Total, _EstimateData, 0, ref WorkTabCnt, ref RowMax);
                }

                // The Total category passed to CreateNewTabAndRow inside the loop is what sends
                // each row to page 0.
                bEventStopFlg = false;

                return true;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
                // On an exception false is returned, and finally still resumes layout and
                // refreshes the counts.
                return false;
            }
            finally
            {
                cmpinpt.Dispose();
                cmpinpt = null;
                // The component access object is closed in finally alongside the dialog.
                _IOMC.close();
                _IOMC = null;
                TabCollections.ResumeLayout();
                SetDataCount();
            }
        }
        #endregion

        #region 工事項目から工事項目明細タブを求める。
        /// <summary>
        /// 工事項目明細 [ 工事項目明細ページ ] 工事項目のコードからページ配列の数値取得処理
        /// </summary>
        /// <param name="ComponentCode">工事項目のコード</param>
        /// <returns></returns>
        private int ComponentCodeToTab(int ComponentCode)
        {
            // This is a linear scan of m_EntryPage that returns the index of the first page whose
            // ComponentCode matches. It returns -1 when there is no match or an exception occurs.
            // For example, pages with codes [0, 12, 12] and code 12 give 1.
            try
            {
                int _WorkTabCount = -1;

                // 指定の工事項目と同じものを検索する。
                for (int cnt = 0; cnt < m_EntryPage.Count; cnt++)
                {
                    if (m_EntryPage[cnt].ComponentCode == ComponentCode)
                    {
                        _WorkTabCount = cnt;
                        break;
                    }
                }

                return _WorkTabCount;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
                return -1;
            }
        }
        #endregion

        #region    工事項目がどの親の工事項目に属しているか検索する
        /// <summary>
        /// 工事項目がどの親の工事項目に属しているか検索する
        /// </summary>
        /// <param name="CurrentTabCount">現在のタブ：TabIndex</param>
        /// <param name="ParentTabCount">親となる部材、工事項目のタブ：TabIndex</param>
        /// <param name="ParentRowCount">親となる部材、工事項目の行：Index=0～</param>
        private void TabToRowCount(int CurrentTabCount, ref int ParentTabCount, ref int ParentRowCount)
        {
            // Both results start at -1, and finally copies them to the ref parameters on every
            // path, so unresolved cases report -1.
            int _WorkPageRow = -1;
            int _WorkPageNo = -1;
            try
            {
                int _ParentComponentCode = 0;
                int _ThisComponentCode = 0;
                int _ThisItemCode = 0;

                // The Total page has no parent, so both outputs come back as -1.
                if (CurrentTabCount == 0)
                {
                    return;
                }
                DataGridViewEX _DGV;

                // 中項目の場合は大項目を検索する。
                if (m_EntryPage[CurrentTabCount].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    // A Component page's parent row is the first Total-page row whose column 3
                    // holds a nonzero value equal to this page's ComponentCode.
                    _ThisComponentCode = m_EntryPage[CurrentTabCount].ComponentCode;
                    _DGV = dgvEntryData;

                    for (int cnt = 0; cnt < _DGV.RowCount; cnt++)
                    {
                        // 中項目と同一の部材コードを探す。
                        if (CommonMotions.chkObjectIsNull(_DGV[3, cnt].Value) == false &&
                            CommonMotions.cnvInt(_DGV[3, cnt].Value) != 0 &&
                            CommonMotions.cnvInt(_DGV[3, cnt].Value) == _ThisComponentCode)
                        {
                            _WorkPageRow = cnt;
                            break;
                        }
                    }
                    // ParentTabCount becomes 0 here even when no row matched; only ParentRowCount
                    // stays -1 in that case.
                    _WorkPageNo = 0;
                    return;
                }

                // An Item page is located through its parent Component page: one with the same
                // BelongingToComponentCode and ItemCode 0, holding a row whose columns 3 and 4
                // equal this page's codes.
                _ParentComponentCode = m_EntryPage[CurrentTabCount].BelongingToComponentCode;
                _ThisComponentCode = m_EntryPage[CurrentTabCount].ComponentCode;
                _ThisItemCode = m_EntryPage[CurrentTabCount].ItemCode;

                // 行ページタイプが中項目ページの行ページータブのIndexを検索する。
                for (int cnt = 0; cnt < m_EntryPage.Count; cnt++)
                {
                    // コテゴリ＝部材？
                    if (m_EntryPage[cnt].Cotegory != CommonDefine.TabCotegory.Component)
                    {
                        continue;
                    }
                    // 親の工事項目コードには該当する部材があるか？
                    if (m_EntryPage[cnt].BelongingToComponentCode != _ParentComponentCode)
                    {
                        continue;
                    }
                    // 部材コードの明細はすでに検索しているので除く？
                    if (m_EntryPage[cnt].ItemCode != 0)
                    {
                        continue;
                    }

                    _DGV = m_EntryPage[cnt].EntryDGV;

                    // Only the first matching row within a page is taken.
                    for (int cnt2 = 0; cnt2 < _DGV.RowCount; cnt2++)
                    {
                        if (CommonMotions.cnvInt(_DGV[3, cnt2].Value) == _ThisComponentCode &&
                            CommonMotions.cnvInt(_DGV[4, cnt2].Value) == _ThisItemCode)
                        {
                            _WorkPageRow = cnt2;
                            break;
                        }
                    }

                    // The first page that yields a row wins. If none does, _WorkPageNo stays -1.
                    if (_WorkPageRow != -1)
                    {
                        _WorkPageNo = cnt;
                        break;
                    }
                }
                return;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
                return;
            }
            finally
            {
                // These assignments run on every path, including the early returns and exceptions,
                // so the callers' variables are always overwritten.
                ParentRowCount = _WorkPageRow;
                ParentTabCount = _WorkPageNo;
            }
        }
        #endregion

        #region 現在の行を管理下に保有するページとその要素タイプを返す
        /// <summary>
        /// 現在の行を管理下に保有するページとその要素タイプを返す
        /// </summary>
        /// <param name="CurrentTabCount">現在のページ：TabIndex</param>
        /// <param name="CurrentRowCount">現在の行：Index=0～</param>
        /// <param name="RowToTabCount">行が管理下に持つページの行：Index=0～</param>
        private void RowToTabCount(int CurrentTabCount, int CurrentRowCount, ref int RowToTabCount)
        {
            try
            {
                // The output is set to -1 before any guard, so each early return reports "no child
                // page".
                RowToTabCount = -1;
                if (CurrentTabCount < 0 || CurrentRowCount < 0)
                {
                    return;
                }

                // Out-of-range tab or row indexes return -1 instead of throwing.
                if (m_EntryPage.Count <= CurrentTabCount)
                {
                    return;
                }

                if (m_EntryPage[CurrentTabCount].EntryDGV.Rows.Count <= CurrentRowCount)
                {
                    return;
                }

                int _ComponentCode;

                if (m_EntryPage[CurrentTabCount].Cotegory == CommonDefine.TabCotegory.Total)
                {
                    // For a Total page the code is read from dgvEntryData directly, not from
                    // m_EntryPage[CurrentTabCount].EntryDGV.
                    _ComponentCode = CommonMotions.cnvInt(dgvEntryData.Rows[CurrentRowCount].Cells[3].Value);

                    // The scan starts at 1 to skip the Total page. The match is the first page
                    // with this ComponentCode and ItemCode 0, and no category check is made.
                    for (int cnt = 1; cnt < m_EntryPage.Count; cnt++)
                    {

                        EstimateInputPage _EntryPage = m_EntryPage[cnt];

                        if (_EntryPage.ComponentCode == _ComponentCode &&
                            _EntryPage.ItemCode == 0)
                        {
                            RowToTabCount = cnt;
                            break;
                        }
                    }
                }
                else if (m_EntryPage[CurrentTabCount].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    // A Component page with no valid rows has no child page to report.
                    if (GetGridDataCount(CurrentTabCount) == 0)
                    {
                        return;
                    }

                    DataGridViewRow _dgvr = m_EntryPage[CurrentTabCount].EntryDGV.Rows[CurrentRowCount];

                    // A Component-page row identifies its Item page by the pair of component code
                    // (column 3) and item code (column 4).
                    int _ComponentCode2 = CommonMotions.cnvInt(_dgvr.Cells[3].Value);
                    int _ItemCode = CommonMotions.cnvInt(_dgvr.Cells[4].Value);

                    // Only Item pages are considered, and the first page matching both codes is
                    // returned.
                    for (int cnt = 0; cnt < m_EntryPage.Count; cnt++)
                    {
                        if (m_EntryPage[cnt].Cotegory != CommonDefine.TabCotegory.Item)
                        {
                            continue;
                        }

                        EstimateInputPage _EntryPage = m_EntryPage[cnt];

                        if (_EntryPage.ComponentCode == _ComponentCode2 &&
                            _EntryPage.ItemCode == _ItemCode)
                        {
                            RowToTabCount = cnt;
                            break;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // After an exception RowToTabCount keeps whatever it held at that point, usually
                // -1.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
            }
        }
        #endregion

        #region テキストボックスへ表示：入力済みページ数とデータ件数

        /// <summary>
        /// テキストボックスへ表示：入力済みページ数とデータ件数
        /// </summary>
        /// <remarks></remarks>
        private void SetDataCount()
        {
            // Three totals are kept: Total-page rows with a numeric column 3, Component-page rows
            // with a nonzero item code, and valid Item-page rows.
            int _Page2Cnt = 0;
            int _Page3Cnt = 0;
            int _Page5Cnt = 0;

            // The labels are zeroed first; lblDispCnt03 is only written once all pages have been
            // counted.
            lblDispCnt01.Text = "0";
            lblDispCnt02.Text = "0";

            foreach (DataGridViewRow dgr in dgvEntryData.Rows)
            {
                // 行データ有効性の有無を確認。
                if (ChkGridLineEffectiveness(dgr, true) == false)
                {
                    continue;
                }

                // 最終行のデータ有効性を確認。
                if (CommonMotions.chkNumeric(dgr.Cells[3].Value, false))
                {
                    _Page2Cnt++;
                }
            }

            foreach (EstimateInputPage dgr in m_EntryPage)
            {
                if (dgr.Cotegory == CommonDefine.TabCotegory.Component)
                {
                    // 行データ有効性の有無を確認。
                    foreach (DataGridViewRow dgr2 in dgr.EntryDGV.Rows)
                    {
                        if (ChkGridLineEffectiveness(dgr2, true) == false)
                        {
                            continue;
                        }

                        // Component-page rows whose item code converts to 0 are left out of the
                        // second count.
                        if (CommonMotions.cnvInt(dgr2.Cells[4].Value) != 0)
                        {
                            _Page3Cnt++;
                        }
                    }
                }
                else if (dgr.Cotegory == CommonDefine.TabCotegory.Item)
                {
                    // 行データ有効性の有無を確認。
                    foreach (DataGridViewRow dgr2 in dgr.EntryDGV.Rows)
                    {
                        // Item pages use ChkGridLineEffectiveness with false, unlike the checks
                        // with true used above.
                        if (ChkGridLineEffectiveness(dgr2, false))
                        {
                            _Page5Cnt++;
                        }
                    }
                }
            }

            lblDispCnt01.Text = _Page2Cnt.ToString();
            lblDispCnt02.Text = _Page3Cnt.ToString();
            lblDispCnt03.Text = _Page5Cnt.ToString();

        }

        #endregion

        #region 空白行取得処理
        /// <summary>
        /// 空白行取得処理
        /// </summary>
        /// <param name="dgvwork">Target GridView</param>
        /// <param name="Linecnt">チェック対象行</param>
        /// <returns></returns>
        private bool GetAfterBlankLine(DataGridViewEX dgvwork, int Linecnt)
        {
            // Despite its name, this method returns true when any row from Linecnt to the end
            // passes ChkGridLineEffectiveness with true. For example, rows [valid, blank, valid]
            // with Linecnt 1 give true. A Linecnt at or beyond the row count gives false.
            bool ret = false;
            for (int cnt = Linecnt; cnt < dgvwork.Rows.Count; cnt++)
            {
                DataGridViewRow dgr = dgvwork.Rows[cnt];

                // 行データ有効性の有無を確認。
                if (ChkGridLineEffectiveness(dgr, true))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        #endregion

        #region 間の空白行を埋める処理
        /// <summary>
        /// 空白行を出す位置を取得する
        /// </summary>
        /// <param name="dgvwork">Target GridView</param>
        /// <returns></returns>
        private int GetBlankLineCount(DataGridViewEX dgvwork)
        {
            // This returns the index of the first row that fails the validity check. For example,
            // rows [valid, valid, blank, valid] give 2.
            int _BlankLineCount = 0;
            bool _Stop = false;

            // 間の空白を見つける前に、終わった場合は、最後に挿入に切り替え
            foreach (DataGridViewRow dgr in dgvwork.Rows)
            {
                if (ChkGridLineEffectiveness(dgr, true) == false)
                {
                    _Stop = true;
                    break;
                }

                _BlankLineCount++;
            }

            // When every row passes, the row count of dgvEntryData is returned, whichever grid was
            // passed in.
            if (_Stop == false)
            {
                _BlankLineCount = dgvEntryData.Rows.Count;
            }

            return _BlankLineCount;
        }
        #endregion

        #region 空白行を作る
        /// <summary>
        /// 次の行が空白の場合は、新規に行を作らずに、複数行チェックを行う処理を行う。
        /// </summary>
        /// <param name="dgvwork">Target GridView</param>
        /// <param name="TergetRow">Target Row</param>
        private void CreateNewLine(DataGridViewEX dgvwork, ref int TergetRow)
        {
            try
            {
                // 選択された行から後方に有効データが存在するか？
                if (dgvwork.Rows.Count <= TergetRow || GetAfterBlankLine(dgvwork, TergetRow))
                {
                    dgvwork.CreateNewLine(ref TergetRow);
                }
                else
                {
                    // When only blank rows remain from the target onward, no row is created. The
                    // target jumps to the first blank row counted from the top, which can be above
                    // the requested row.
                    TergetRow = GetBlankLineCount(dgvwork);
                }

                // m_bChengeAns is set on both branches.
                m_bChengeAns = true;

                return;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
                return;
            }
        }
        #endregion

        #region [行] 追加
        /// <summary>
        /// [行] 追加
        /// </summary>
        /// <param name="TabCnt">タブの位置</param>
        private DialogResult LineAdditionSelectData(int TabCnt)
        {
            try
            {
                DialogResult ret = DialogResult.None;

                int _TabRow = 0;
                if (m_EntryPage[TabCnt].EntryDGV.Rows.Count != 0)
                {
                    // The grid's current row supplies the insertion point. An empty grid uses row
                    // 0.
                    _TabRow = m_EntryPage[TabCnt].EntryDGV.CurrentRow.Index;
                }

                // 大項目のとき
                if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Total)
                {
                    DataGridViewEX _WorkGridView = m_EntryPage[TabCnt].EntryDGV;

                    // On the Total page, an invalid selected row is accepted only when the page
                    // has no data yet, and the insertion then goes to row 0. Otherwise the user is
                    // asked to select a detail row.
                    if (ChkGridLineEffectiveness(_WorkGridView.Rows[_TabRow], true) == false)
                    {
                        // データがない状態で部材の追加は不可とする。
                        if (GetGridDataCount(0) == 0)
                        {
                            _TabRow = 0;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("明細行を選択して下さい。", "追加選択", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return DialogResult.None;
                        }
                    }
                    // CreateComponentLine's bool result is ignored, so this path always returns
                    // DialogResult.None.
                    CreateComponentLine(_TabRow);
                }
                // 中項目のとき
                else if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    ret = CreateItemLine(TabCnt, _TabRow);
                }
                // 小項目のとき
                else if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Item)
                {
                    // Item pages add lines through CreateWorkLine with the same tab and row.
                    ret = CreateWorkLine(TabCnt, _TabRow, true);
                }

                // Counts are refreshed here even though the add methods refresh them in their own
                // finally blocks.
                SetDataCount();
                return ret;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
                return DialogResult.None;
            }
        }
        #endregion

        #region グリッドの有効データ行数を返す。
        /// <summary>
        /// グリッドの有効データ行数を返す。
        /// </summary>
        /// <param name="TabCnt">タブの位置</param>
        /// <returns></returns>
        private int GetGridDataCount(int TabCnt)
        {
            try
            {
                // Rows that pass ChkGridLineEffectiveness with true are counted. On tab 0 a row
                // must also hold a number in column 3. An exception gives 0.
                int _Cnt = 0;

                foreach (DataGridViewRow dgr in m_EntryPage[TabCnt].EntryDGV.Rows)
                {
                    if (ChkGridLineEffectiveness(dgr, true) == false)
                    {
                        continue;
                    }

                    //部材名の場合は、セルの値がnullの時にこの処理を抜ける。
                    if (TabCnt == 0)
                    {
                        int _velue = 0;
                        // Column 3 is converted to a string first, so a null cell fails the
                        // numeric check and is skipped.
                        if (CommonMotions.chkNumeric(CommonMotions.cnvString(dgr.Cells[3].Value), ref _velue, false) == false)
                        {
                            continue;
                        }
                    }

                    _Cnt++;
                }
                return _Cnt;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
                return 0;
            }
        }
        #endregion

        #region 論理エラーメッセージ
        /// <summary>
        /// 論理エラーメッセージ
        /// </summary>
        /// <param name="strLogString">ログ文字列</param>
        /// <param name="strTitle">メッセージタイトル</param>
        /// <param name="strMethodName">メソッド名</param>
        /// <param name="strMessage">その他メッセージ</param>
        private void LogicalErrorMessage(string strLogString, string strTitle, string strMethodName, string strMessage = "")
        {
            // The log line joins all four parts with full-width colons. The message box shows only
            // strLogString, with strTitle as its caption.
            logger.ErrorFormat(strLogString + "：" + strTitle + "：" + strMethodName + "：" + strMessage);

            // エラーメッセージ表示
            System.Windows.Forms.MessageBox.Show(strLogString,
                strTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }
        #endregion

        #region 中項目以下を作る
        /// <summary>
        /// 行を追加し、その行が管理する下位のページを作る。
        /// </summary>
        /// <param name="PageCotegory">ページの項目</param>
        /// <param name="Data">行データ</param>
        /// <param name="CurrentTabCnt">現在のページ</param>
        /// <param name="NewTabCnt">新しく作るページ</param>
        /// <param name="CurrentRow"></param>
        private void CreateNewTabAndRow(CommonDefine.TabCotegory PageCotegory, EstimateDataDetail Data, int CurrentTabCnt, ref int NewTabCnt, ref int CurrentRow)
        {
            // All three master access objects are closed in finally, including on the early
            // returns for rows without sub-items.
            IOMComponent _IOC = new IOMComponent();
            IOMConstructionItem _IOCI = new IOMConstructionItem();
            IOMComponentLink _IOCL = new IOMComponentLink();

            // These codes stay 0 unless the category branches below set them, and they are passed
            // to CreateTab as they are.
            int _ComponentCode = 0;
            int _ItemCode = 0;
            try
            {
                // 行データを追加する。
                DataGridViewEX _dgv = m_EntryPage[CurrentTabCnt].EntryDGV;

                // The insertion row is worked on through a copy. CreateNewLine may move it to the
                // first blank row, while CurrentRow keeps the caller's position. The row data is
                // written to the row that CreateNewLine settled on.
                int _RowMax = CurrentRow;

                // 行を追加する
                CreateNewLine(_dgv, ref _RowMax);
                // 追加行を初期化する
                SetRowClearData(_dgv, _RowMax);

                // 行データを更新する
                if (PageCotegory == CommonDefine.TabCotegory.Total)
                {
                    // Total rows are written by SetRowData; Component-category rows go through
                    // SetItemWorkRowData.
                    SetRowData(CurrentTabCnt, _RowMax, Data);
                }
                else
                {
                    SetItemWorkRowData(CurrentTabCnt, _RowMax, Data, string.Empty, true);
                }

                // The caller's CurrentRow moves down one row whatever row CreateNewLine settled
                // on. The next call therefore asks for the following position, and CurrentRow - 1
                // is still this row's requested index below.
                CurrentRow += 1;
                // 整数のポジションをつめる
                if (PageCotegory == CommonDefine.TabCotegory.Total)
                {
                    // Total grids are renumbered with letters and Component grids with numbers;
                    // other categories are not renumbered here.
                    LineReNumberingAlphaCharacter(_dgv);
                }
                if (PageCotegory == CommonDefine.TabCotegory.Component)
                {
                    LineReNumbering(_dgv);
                }

                string _TabPage = Data.ItemName;
                bool _MyEPFlg = false;

                if (PageCotegory == CommonDefine.TabCotegory.Total)
                {
                    // If the component master is not found, the row falls through and still gets a
                    // Component page.
                    _ComponentCode = Data.ComponentCode;
                    ComponentMaster _ComponentMasterinfo = new ComponentMaster();
                    if (GetComponentRec(_ComponentCode, ref _ComponentMasterinfo))
                    {
                        // A component with DirectInputFlg 1 keeps column 11 editable even though
                        // it gets a child page.
                        if (_ComponentMasterinfo.DirectInputFlg == 1)
                        {
                            _MyEPFlg = true;
                        }
                        // SubitemsFlg 0 means no child page: column 11 is made editable, column 14
                        // is set to 1, and the method returns without creating a tab or advancing
                        // NewTabCnt.
                        if (_ComponentMasterinfo.SubitemsFlg == 0)
                        {
                            _dgv.Rows[_RowMax].Cells[11].ReadOnly = false;
                            _dgv.Rows[_RowMax].Cells[14].Value = 1;
                            return;
                        }
                    }
                }
                else if (PageCotegory == CommonDefine.TabCotegory.Component)
                {
                    _ComponentCode = Data.ComponentCode;
                    _ItemCode = Data.ItemCode;

                    ConstructionItemMaster _ConstructionItemMaster = new ConstructionItemMaster();
                    if (GetItemRec(_ItemCode, ref _ConstructionItemMaster))
                    {
                        // An item with SubitemsFlg 0 ends the same way, except that the marker
                        // goes into column 16 instead of 14.
                        if (_ConstructionItemMaster.SubitemsFlg == 0)
                        {
                            _dgv.Rows[_RowMax].Cells[11].ReadOnly = false;
                            _dgv.Rows[_RowMax].Cells[16].Value = 1;
                            return;
                        }
                    }
                }

                // Rows that own a child page get column 11 read-only and column 13 set to 0,
                // unless the direct-input flag overrides this below.
                _dgv.Rows[_RowMax].Cells[11].ReadOnly = true;
                _dgv.Rows[_RowMax].Cells[13].Value = 0;
                if (_MyEPFlg)
                {
                    _dgv.Rows[_RowMax].Cells[11].ReadOnly = false;
                    _dgv.Rows[_RowMax].Cells[14].Value = 1;
                }

                // ヘッダーの各ページタイトルを設定する。
                CommonDefine.TabCotegory _TabCotegory = CommonDefine.TabCotegory.Total;
                // These describe the page about to be created. The Item category is never passed
                // in here, so every page created is either Component or Item.
                int _TabComponentCode = 0;
                int _TabItemCode = 0;
                bool _TabFistFlg = true;
                // 次のページの基本情報を作る。

                if (PageCotegory == CommonDefine.TabCotegory.Total)
                {
                    _TabCotegory = CommonDefine.TabCotegory.Component;
                    _TabComponentCode = _ComponentCode;
                    _TabItemCode = 0;

                    // Component links are looked up with the key (component code, 0). A successful
                    // query with no rows clears _TabFistFlg, while a failed query leaves it true.
                    string _PriamryKey = _IOCL.CreatePrimarykeyString(_ComponentCode, 0);
                    List<ComponentLinkMaster> _ComponentLinkMaster = new List<ComponentLinkMaster>();
                    if (_IOCL.SelectAction(_PriamryKey, ref _ComponentLinkMaster, true) && _ComponentLinkMaster.Count == 0)
                    {
                        _TabFistFlg = false;
                    }
                }
                else if (PageCotegory == CommonDefine.TabCotegory.Component)
                {
                    // An Item page inherits the current Component page's ComponentCode and
                    // ItemCode as its own tab codes.
                    _TabCotegory = CommonDefine.TabCotegory.Item;
                    _TabComponentCode = m_EntryPage[CurrentTabCnt].ComponentCode;
                    _TabItemCode = m_EntryPage[CurrentTabCnt].ItemCode;
                }

                // CreateTab takes NewTabCnt by ref, so it may change the index before the title is
                // set on that page.
                CreateTab(_TabCotegory, _ComponentCode, _ItemCode, ref NewTabCnt, _TabComponentCode, _TabItemCode, _TabFistFlg);

                // CurrentRow was already incremented, so subtracting 1 converts the row's
                // requested index. For example, a call made with CurrentRow 2 converts 2.
                string _Number = CommonMotions.cnvNumberToAlphaCharacter(CurrentRow - 1);

                CreateTabSetTitle(_TabCotegory, _TabPage, NewTabCnt, _TabComponentCode, _Number, CurrentRow);

                // The next page created by the caller's loop goes right after this one.
                NewTabCnt += 1;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
            }
            finally
            {
                _IOC.close();
                _IOC = null;
                _IOCI.close();
                _IOCI = null;
                _IOCL.close();
                _IOCL = null;

                // Counts are refreshed on every exit, including the early returns for rows without
                // sub-items.
                SetDataCount();
            }
        }
        #endregion

        #region 小ページの再配置を編手　と指定ページに　付け替える。
        /// <summary>
        /// タブの付け替え　行範囲指定
        /// </summary>
        /// <param name="CurrentTabCnt">現在のＴａｂ</param>
        /// <param name="ChildrenTabCnt">行の数</param>
        /// <param name="ToTabCnt">計画下のＴａｂ</param>
        private void TabMovePage(int CurrentTabCnt, int ChildrenTabCnt, int ToTabCnt)
        {
            try
            {
                // The block runs from CurrentTabCnt to ChildrenTabCnt inclusive, so ChildrenTabCnt
                // is used as a last index. For example, 3 and 5 move three pages.
                List<EstimateInputPage> _MovePages = new List<EstimateInputPage>();

                // 一時領域に小項目ページを格納する。
                for (int cnt = CurrentTabCnt; cnt <= ChildrenTabCnt; cnt++)
                {
                    _MovePages.Add(m_EntryPage[cnt]);
                }

                // Moving toward the front removes first and inserts second; moving back inserts
                // first and removes second. Either way the block lands just before the page that
                // was at ToTabCnt. For example, [A,B,C,D,E] with block 1..2 and target 4 becomes
                // [A,D,B,C,E].
                if (ToTabCnt < CurrentTabCnt)
                {
                    for (int cnt = 0; cnt < _MovePages.Count; cnt++)
                    {
                        m_EntryPage.RemoveAt(CurrentTabCnt);
                    }
                    for (int cnt = 0; cnt < _MovePages.Count; cnt++)
                    {
                        m_EntryPage.Insert(ToTabCnt + cnt, _MovePages[cnt]);
                    }
                }
                else
                {
                    for (int cnt = 0; cnt < _MovePages.Count; cnt++)
                    {
                        m_EntryPage.Insert(ToTabCnt + cnt, _MovePages[cnt]);
                    }
                    for (int cnt = 0; cnt < _MovePages.Count; cnt++)
                    {
                        m_EntryPage.RemoveAt(CurrentTabCnt);
                    }
                }

                // The tab control is rebuilt from m_EntryPage so that visible order matches the
                // list again.
                TabCollections.TabPages.Clear();
                foreach (EstimateInputPage _Page in m_EntryPage)
                {
                    TabCollections.TabPages.Add(_Page.EntryTab);
                }
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
            }
        }
        #endregion

        #region 下層の階層タブの要素を削除する機能
        /// <summary>
        /// 下層の階層タブの要素を削除する機能
        /// </summary>
        /// <param name="myTabCnt">自分のタブ</param>
        /// <param name="toTabCnt">移動先Tab</param>
        /// <param name="ForwordFlg"></param>
        private void LargeTabMovePage(int myTabCnt, int toTabCnt, bool ForwordFlg)
        {
            try
            {
                int _WorkTabCount = 0;
                DataGridViewEX _WorkGridView = m_EntryPage[myTabCnt].EntryDGV;

                // 末尾から
                for (int cntRow = _WorkGridView.Rows.Count - 1; cntRow >= 0; cntRow--)
                {
                    // 行データの存在チェック
                    if (ChkGridLineEffectiveness(_WorkGridView.Rows[cntRow], true))
                    {
                        // 指定の行から識別で小項目のページと呼ばれているページを探す。
                        RowToTabCount(myTabCnt, cntRow, ref _WorkTabCount);
                        // MiddleTabMovePage removes the child page at that index from both
                        // m_EntryPage and the tab control.
                        if (_WorkTabCount >= 0)
                        {
                            // 小項目ページを移動する。
                            MiddleTabMovePage(_WorkTabCount, toTabCnt, ForwordFlg);
                        }
                    }
                }
                // The Total page itself is never passed to MiddleTabRemove.
                if (myTabCnt != 0)
                {
                    MiddleTabRemove(myTabCnt);
                }
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
            }
        }
        #endregion

        #region 中間階層ページを移段と　指定ページに　付け替える。
        /// <summary>
        /// タブの付け替えの中間処理
        /// </summary>
        /// <param name="myTabCnt"></param>
        /// <param name="toTabCnt"></param>
        /// <param name="ForwordFlg"></param>
        private void MiddleTabMovePage(int myTabCnt, int toTabCnt, bool ForwordFlg)
        {
            try
            {
                // エントリーページの要素を削除する。
                m_EntryPage.RemoveAt(myTabCnt);
                // 見た目を消す。
                TabCollections.TabPages.RemoveAt(myTabCnt);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
            }
        }
        #endregion        

        #region ボタンの表示 
        /// <summary>
        /// ボタンの表示：計画ページ
        /// </summary>
        /// <param name="Cotegory">色々な分類</param>
        private void TotalButtonVisibled(CommonDefine.TabCotegory Cotegory)
        {
            // The Total page shows neither navigation button, a Component page shows only btnTop,
            // and any other category shows both.
            if (Cotegory == CommonDefine.TabCotegory.Total)
            {
                btnTop.Visible = false;
                btnStructure.Visible = false;
            }
            else if (Cotegory == CommonDefine.TabCotegory.Component)
            {
                btnTop.Visible = true;
                btnStructure.Visible = false;
            }
            else
            {
                btnTop.Visible = true;
                btnStructure.Visible = true;
            }
        }
        /// <summary>
        /// ボタンの表示：処理ボタンページ
        /// </summary>
        /// <param name="Cotegory">色々な分類</param>
        private void ProcessButtonVisibled(CommonDefine.TabCotegory Cotegory)
        {
            // With a read-only entry grid the method returns before touching any button, so they
            // keep their current visibility.
            if (dgvEntryData.ReadOnly)
            {
                return;
            }

            bool bVisible = false;
            // Entry, delete and end are shown only on the Total page.
            if (Cotegory == CommonDefine.TabCotegory.Total)
            {
                bVisible = true;
            }
            btnDataEntry.Visible = bVisible;
            btnDataDelete.Visible = bVisible;
            btnEnd.Visible = bVisible;
        }
        /// <summary>
        /// ボタンの表示：行追加ページ
        /// </summary>
        /// <param name="Cotegory"></param>
        private void AddDelButtonVisibled(CommonDefine.TabCotegory Cotegory)
        {
            if (dgvEntryData.ReadOnly)
            {
                return;
            }

            // On Component and Item pages the extra buttons take over the positions of
            // btnDataEntry and btnDataDelete, which ProcessButtonVisibled hides on non-Total
            // pages.
            if (Cotegory == CommonDefine.TabCotegory.Total)
            {
                btnLineAdd.Visible = true;
                btnLineDel.Visible = true;
                btnMasterIn.Visible = false;
                btnSubConstructor.Visible = false;
                btnLineAdd.Text = "大項目 行 追加";
                btnLineDel.Text = "大項目 行 削除";
                toolTip1.SetToolTip(btnLineAdd, "大項目の行が追加されます。");
                toolTip1.SetToolTip(btnLineDel, "大項目の行が削除されます。");
            }
            else if (Cotegory == CommonDefine.TabCotegory.Component)
            {
                btnLineAdd.Visible = true;
                btnLineDel.Visible = true;
                btnMasterIn.Visible = false;
                btnSubConstructor.Visible = true;
                btnSubConstructor.Location = btnDataDelete.Location;
                btnLineAdd.Text = "中項目 行 追加";
                btnLineDel.Text = "中項目 行 削除";
                toolTip1.SetToolTip(btnLineAdd, "中項目の行が追加されます。");
                toolTip1.SetToolTip(btnLineDel, "中項目の行が削除されます。");
            }
            else if (Cotegory == CommonDefine.TabCotegory.Item)
            {
                btnLineAdd.Visible = true;
                btnLineDel.Visible = true;
                btnMasterIn.Visible = true;
                btnSubConstructor.Visible = true;
                btnMasterIn.Location = btnDataEntry.Location;
                btnSubConstructor.Location = btnDataDelete.Location;
                btnLineAdd.Text = "小項目 行 追加";
                btnLineDel.Text = "小項目 行 削除";
                toolTip1.SetToolTip(btnLineAdd, "小項目の行が追加されます。");
                toolTip1.SetToolTip(btnLineDel, "小項目の行が削除されます。");
            }
        }
        #endregion

        #region グリッドのタイトルに表示する文字列を分類毎に取得する。
        /// <summary>
        /// グリッドのタイトルに表示する文字列を分類毎に取得する。
        /// </summary>
        /// <param name="TabCnt">ページ</param>
        /// <returns></returns>
        private string GetPageCotegoryString(int TabCnt)
        {
            // The string names the level one step above the page's rows: a Component page gives
            // "大項目" and a Total page gives an empty string. GetRowCotegoryString names the rows'
            // own level.
            string ret = "";
            if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Component)
            {
                ret = "大項目";
            }
            else if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Item)
            {
                ret = "中項目";
            }
            return ret;
        }
        #endregion

        #region グリッドのタイトルに表示する文字列を行番号から項目で分類して返す。
        /// <summary>
        /// グリッドのタイトルに表示する文字列を行番号から項目で分類して返す。
        /// </summary>
        /// <param name="TabCnt">タブのIndex</param>
        /// <returns></returns>
        private string GetRowCotegoryString(int TabCnt)
        {
            string ret = "";
            if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Total)
            {
                ret = "大項目";
            }
            else if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Component)
            {
                ret = "中項目";
            }
            else if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Item)
            {
                ret = "小項目";
            }
            return ret;
        }
        #endregion

        #region 「ディスプレイの表示サイズ 変更」での幅サイズ調整
        /// <summary>
        /// 「ディスプレイの表示サイズ 変更」での幅サイズ調整
        /// </summary>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            int _SaveTabCount = 0;
            int _WorkWidth = 0;
            int _Dicision = 0;
            int _WorkLabelSpace = 0;
            int _WorkLabelHigh = 0;

            try
            {
                _SaveTabCount = TabCollections.SelectedIndex;

                // Nothing is changed when the selected grid is already at the stored base width.
                // Only the selected tab is measured, but every page is adjusted.
                if (s_PageType1GridWidthSize == m_EntryPage[_SaveTabCount].EntryDGV.Width)
                {
                    return;
                }

                // With bNormal true, _Dicision stays 0, so columns go back to their base widths
                // and labels to their base positions.
                if (bNormal == false)
                {
                    _WorkWidth = m_EntryPage[_SaveTabCount].EntryDGV.Width - s_PageType1GridWidthSize;
                    // The width difference is split in thirds with integer division. For example,
                    // 1300 against a base of 1000 gives 100 per widened column and a label shift
                    // of 200. A narrower grid gives negative values.
                    _Dicision = _WorkWidth / 3;
                }
                _WorkLabelSpace = _Dicision * 2;

                foreach (EstimateInputPage _Page in m_EntryPage)
                {
                    CommonDefine.TabCotegory _TabCote = _Page.Cotegory;

                    if (_TabCote == CommonDefine.TabCotegory.Total)
                    {
                        for (int cnt2 = 0; cnt2 < _Page.EntryDGV.Columns.Count; cnt2++)
                        {
                            // On Total pages columns 6, 7 and 12 are reset to s_PageType1CellSize
                            // and then widened.
                            if (cnt2 == 6 || cnt2 == 7 || cnt2 == 12)
                            {
                                DataGridViewColumn _Column = _Page.EntryDGV.Columns[cnt2];
                                _Column.Width = s_PageType1CellSize[cnt2];
                                _Column.Width += _Dicision;
                            }
                        }
                    }
                    else if (_TabCote == CommonDefine.TabCotegory.Component)
                    {
                        for (int cnt2 = 0; cnt2 < _Page.EntryDGV.Columns.Count; cnt2++)
                        {
                            // Component pages widen column 14 as well, using s_PageType2CellSize
                            // as the base.
                            if (cnt2 == 6 || cnt2 == 7 || cnt2 == 12 || cnt2 == 14)
                            {
                                DataGridViewColumn _Column = _Page.EntryDGV.Columns[cnt2];
                                _Column.Width = s_PageType2CellSize[cnt2];
                                _Column.Width += _Dicision;
                            }
                        }

                        _WorkLabelHigh = _Page.EntryLabel[0].Location.Y;

                        // The two total labels keep their Y position and move right by twice the
                        // per-column increase from PageTotalLabelPoint.
                        _Page.EntryLabel[0].Location = new Point(PageTotalLabelPoint[0] + _WorkLabelSpace, _WorkLabelHigh);
                        _Page.EntryLabel[1].Location = new Point(PageTotalLabelPoint[1] + _WorkLabelSpace, _WorkLabelHigh);
                    }
                    else if (_TabCote == CommonDefine.TabCotegory.Item)
                    {
                        for (int cnt2 = 0; cnt2 < _Page.EntryDGV.Columns.Count; cnt2++)
                        {
                            // Item pages get the same columns and label shift as Component pages.
                            if (cnt2 == 6 || cnt2 == 7 || cnt2 == 12 || cnt2 == 14)
                            {
                                DataGridViewColumn _Column = _Page.EntryDGV.Columns[cnt2];
                                _Column.Width = s_PageType2CellSize[cnt2];
                                _Column.Width += _Dicision;
                            }
                        }

                        _WorkLabelHigh = _Page.EntryLabel[0].Location.Y;

                        _Page.EntryLabel[0].Location = new Point(PageTotalLabelPoint[0] + _WorkLabelSpace, _WorkLabelHigh);
                        _Page.EntryLabel[1].Location = new Point(PageTotalLabelPoint[1] + _WorkLabelSpace, _WorkLabelHigh);
                    }
                }
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), er.Message);
            }
        }
        #endregion

        #endregion
    }
}
