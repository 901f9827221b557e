/*
 * Manages the tab pages of the estimate entry screen: it checks grid rows, creates, titles and
 * removes tab pages, fills rows from estimate detail records, and computes line totals, page
 * totals and the overall summary. Pages are kept at the same index in m_EntryPage and
 * TabCollections.TabPages, so every lookup by tab index depends on the two staying aligned. Totals
 * roll upward. CalculateLineTotal sets each row from quantity and unit price. The two page-total
 * methods write each page's sum into its label 1, and a component row that lacks any of its three
 * codes takes its linked child page's label total. CalculateTotalPageTotal then turns the
 * numeric-coded rows of dgvEntryData into subtotal, tax and grand-total rows laid out by
 * InitDispTotalPage. The calculation methods return at once while bEventStopFlg is set, and most
 * methods log exceptions through logger and return a default rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// メンテナンス：見積入力フォーム
    /// </summary>
    public partial class FrmEstimateInput : Form
    {
        /// <summary>
        /// 行をチェック
        /// </summary>
        /// <param name="rowData">選択行</param>
        /// <param name="bFixCheck">確定チェックをするかどうか</param>
        /// <returns>行データチェック結果</returns>
        private bool ChkGridLineEffectiveness(DataGridViewRow rowData, bool bFixCheck = true)
        {
            try
            {
                // Gathers the seven cells a user can fill in: item name, spec, unit name, note,
                // quantity, unit price and line total. The code columns such as ConstructionCode
                // or ComponentCode are not part of this test, so a row holding only codes is still
                // judged empty.
                object[] valObj = new object[7];
                valObj[0] = rowData.Cells[(int)GridComponentColumn.ItemName].Value;
                valObj[1] = rowData.Cells[(int)GridComponentColumn.SpecName].Value;
                valObj[2] = rowData.Cells[(int)GridComponentColumn.UnitName].Value;
                valObj[3] = rowData.Cells[(int)GridComponentColumn.Note].Value;
                valObj[4] = rowData.Cells[(int)GridComponentColumn.UnitCount].Value;
                valObj[5] = rowData.Cells[(int)GridComponentColumn.UnitPrice].Value;
                valObj[6] = rowData.Cells[(int)GridComponentColumn.LineTotal].Value;

                Boolean rtn = true;
                // A row whose seven cells are all null is an unused line and is rejected before
                // the blank test is even tried.
                if (CommonMotions.chkObjectIsNull(valObj[0]) &&
                    CommonMotions.chkObjectIsNull(valObj[1]) &&
                    CommonMotions.chkObjectIsNull(valObj[2]) &&
                    CommonMotions.chkObjectIsNull(valObj[3]) &&
                    CommonMotions.chkObjectIsNull(valObj[4]) &&
                    CommonMotions.chkObjectIsNull(valObj[5]) &&
                    CommonMotions.chkObjectIsNull(valObj[6]))
                {
                    rtn = false;
                }
                if (!rtn) return rtn;

                // The second pass uses chkCellBlank, so a row whose cells all hold what
                // chkCellBlank counts as blank is also rejected. A single non-blank cell among the
                // seven is enough for the row to pass.
                if (CommonMotions.chkCellBlank(valObj[0]) &&
                    CommonMotions.chkCellBlank(valObj[1]) &&
                    CommonMotions.chkCellBlank(valObj[2]) &&
                    CommonMotions.chkCellBlank(valObj[3]) &&
                    CommonMotions.chkCellBlank(valObj[4]) &&
                    CommonMotions.chkCellBlank(valObj[5]) &&
                    CommonMotions.chkCellBlank(valObj[6]))
                {
                    rtn = false;
                }
                if (!rtn) return rtn;

                // ComponentCode is only examined when bFixCheck is false; it must then be present
                // and accepted by chkNumeric. Every call in this file uses the default true, so
                // for them the result depends on the seven value cells alone.
                if (!bFixCheck)
                {
                    if (CommonMotions.chkObjectIsNull(rowData.Cells[(int)GridComponentColumn.ComponentCode].Value))
                    {
                        return false;
                    }
                    else
                    {
                        if (!CommonMotions.chkNumeric(rowData.Cells[(int)GridComponentColumn.ComponentCode].Value, false))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception while reading cells is logged and the row is reported as not
                // valid, so the totals that call this simply skip it.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 行が未登録行かチェック
        /// </summary>
        /// <param name="rowData">選択行</param>
        /// <param name="bCodeCheck">項目不要チェックをするかどうか</param>
        /// <returns>行が未登録行かチェック結果</returns>
        private bool ChkNoBlankRow(DataGridViewRow rowData, bool bCodeCheck = true)
        {
            try
            {
                // A row passes only when every check below succeeds in order, and the first
                // failing check returns false. The checks are: a ConstructionCode that parses as
                // an int (with bCodeCheck), an item or spec name, a quantity (with bCodeCheck),
                // and a line total.
                object objWork = null;
                object objWorkSpec = null;
                object objUnitCnt = null;
                if (bCodeCheck)
                {
                    // With bCodeCheck the ConstructionCode cell must be non-null, not whitespace
                    // and accepted by int.TryParse. For example "12" passes, while "A1" or "1.5"
                    // is rejected.
                    object objCode = rowData.Cells[(int)GridComponentColumn.ConstructionCode].Value;
                    if (CommonMotions.chkObjectIsNull(objCode))
                    {
                        return false;
                    }
                    else
                    {
                        if (objCode.ToString().Trim() == "")
                        {
                            return false;
                        }
                        string strWork = objCode.ToString();
                        int iWorkCode = 0;
                        if (!int.TryParse(strWork, out iWorkCode))
                        {
                            return false;
                        }
                    }
                }

                objWork = rowData.Cells[(int)GridComponentColumn.ItemName].Value;
                objWorkSpec = rowData.Cells[(int)GridComponentColumn.SpecName].Value;
                // The name test passes when either ItemName or SpecName holds non-blank text.
                // Convert.ToString turns null into an empty string, so a null name paired with a
                // whitespace spec is also rejected.
                if (CommonMotions.chkObjectIsNull(objWork) && CommonMotions.chkObjectIsNull(objWorkSpec))
                {
                    return false;
                }
                else
                {
                    if (Convert.ToString(objWork).Trim() == "" && Convert.ToString(objWorkSpec).Trim() == "")
                    {
                        return false;
                    }
                }

                if (bCodeCheck)
                {
                    // The quantity is required only together with the code check; with bCodeCheck
                    // false a row without a quantity can still pass.
                    objUnitCnt = rowData.Cells[(int)GridComponentColumn.UnitCount].Value;
                    if (CommonMotions.chkObjectIsNull(objUnitCnt))
                    {
                        return false;
                    }
                    else
                    {
                        if (objUnitCnt.ToString().Trim() == "")
                        {
                            return false;
                        }
                    }
                }

                // The line total is required whatever bCodeCheck says, but it is only tested for
                // non-blank text and is never parsed as a number here.
                objWork = rowData.Cells[(int)GridComponentColumn.LineTotal].Value;
                if (CommonMotions.chkObjectIsNull(objWork))
                {
                    return false;
                }
                else
                {
                    if (objWork.ToString().Trim() == "")
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // Any exception while reading the row is logged and the row is reported as
                // failing.
                return false;
            }
        }

        /// <summary>
        /// TabPage を参照して、削除
        /// </summary>
        /// <param name="myTabCnt">Tabページ番号</param>
        /// <param name="myLineCnt">対象行</param>
        private void TabRemoveFormLine(int myTabCnt, int myLineCnt)
        {
            // RowToTabCount fills DeleteTabCnt with the index of the tab linked to row myLineCnt.
            // The value stays 0 unless a tab is found, and 0 is never removed here, since
            // CreateTab moves a requested index 0 up to 1.
            int DeleteTabCnt = 0;

            // On a Small-category page the linked tab is removed through LargeTabRemove, which
            // also removes the tabs linked to that tab's own rows before removing the tab itself.
            if (m_EntryPage[myTabCnt].Cotegory == CommonDefine.TabCotegory.Small)
            {
                // 品名コードを持つ対象行数を取り出す
                RowToTabCount(myTabCnt, myLineCnt, ref DeleteTabCnt);
                if (DeleteTabCnt > 0)
                {
                    LargeTabRemove(DeleteTabCnt);
                }
            }
            else
            {
                // On a Component page the linked tab is removed directly through MiddleTabRemove,
                // at that single index only.
                if (m_EntryPage[myTabCnt].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    // 品名コードを持つ対象行数を取り出す
                    RowToTabCount(myTabCnt, myLineCnt, ref DeleteTabCnt);
                    if (DeleteTabCnt > 0)
                    {
                        MiddleTabRemove(DeleteTabCnt);
                    }
                }
                else
                {
                    // The total page has no linked tabs. Pages of any other category also fall
                    // through without anything being removed.
                    if (m_EntryPage[myTabCnt].Cotegory == CommonDefine.TabCotegory.Total)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// item行に紐付けされた頭のタブを削除
        /// </summary>
        /// <param name="myTabCnt">Tabページ番号</param>
        private void LargeTabRemove(int myTabCnt)
        {
            try
            {
                int DeleteTabCnt = 0;
                // ent and m_EntryPage[myTabCnt].EntryDGV are the same grid; the rows of page
                // myTabCnt are scanned for codes that point to child tabs.
                DataGridViewEX ent = m_EntryPage[myTabCnt].EntryDGV;
                // 下から上へ見る
                for (int i = m_EntryPage[myTabCnt].EntryDGV.Rows.Count - 1; i >= 0; i--)
                {
                    // Only rows whose ComponentCode converts through cnvInt to a non-zero value
                    // are followed. Rows are visited from the bottom up, and removing a tab shifts
                    // only the tabs after it, so where child tabs sit in the same order as their
                    // rows, the indexes of rows not yet visited stay valid.
                    if (CommonMotions.cnvInt(ent[(int)GridComponentColumn.ComponentCode, i].Value) != 0)
                    {
                        // 品名コードを持つ対象行数を取り出す
                        RowToTabCount(myTabCnt, i, ref DeleteTabCnt);

                        // As in TabRemoveFormLine, nothing is removed when the count is 0.
                        if (DeleteTabCnt > 0)
                        {
                            MiddleTabRemove(DeleteTabCnt);
                        }
                    }
                }

                // Once its children are gone the page itself is removed, unless it is index 0.
                if (myTabCnt != 0)
                {
                    MiddleTabRemove(myTabCnt);
                }
            }
            catch (Exception e)
            {
                // The error is logged and the method returns; tabs removed before the exception
                // stay removed.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }

        }

        /// <summary>
        ///  コンポーネント行に紐付けされた盤のタブを削除
        /// </summary>
        /// <param name="myTabCnt">Tabページ番号</param>
        private void MiddleTabRemove(int myTabCnt)
        {
            try
            {
                // 対象タブを削除
                m_EntryPage.RemoveAt(myTabCnt);
                // The page record and the tab control page are removed at the same index, one
                // after the other, so that m_EntryPage[i] keeps describing
                // TabCollections.TabPages[i] for every remaining i.
                TabCollections.TabPages.RemoveAt(myTabCnt);
            }
            catch (Exception e)
            {
                // An index outside either collection throws; the error is logged and the method
                // returns.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
        }

        /// <summary>
        /// コンポーネントのタブを選択したとき見積カウントを調べてロックを掛ける
        /// </summary>
        /// <param name="ItemCode">項目コード</param>
        /// <param name="CellLock">既定のロック情報</param>
        /// <returns>ロック情報</returns>
        private bool GetComponentCellLock(int ItemCode, bool CellLock)
        {
            try
            {
                Boolean rtn = false;
                ConstructionItemMaster ItemData = new DataModel.ConstructionItemMaster();
                // When no item master record exists for ItemCode, the caller's default CellLock is
                // handed back unchanged. CreateTab passes false, so a missing record leaves the
                // new grid editable.
                if (!GetItemRec(ItemCode, ref ItemData))
                {
                    return CellLock;
                }

                // A found record locks the grid only when its SubitemsFlg is exactly 1; any other
                // flag value gives false, not the caller's default.
                if (ItemData.SubitemsFlg == 1)
                {
                    rtn = true;
                }
                return rtn;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // An exception while reading the master gives false, which means an unlocked grid.
                return false;
            }
        }

        /// <summary>
        /// Tabページを作成
        /// </summary>
        /// <param name="CotegoryFlg">タブの部類</param>
        /// <param name="ComponentCode">コンポーネントコード</param>
        /// <param name="ItemCode">製品コード</param>
        /// <param name="BelongingToComponentCode">問い合わせ元コンポーネントコード</param>
        /// <param name="BelongingToItemCode">問い合わせ元製品コード</param>
        /// <param name="SubItems">小項目を使用するかどうか</param>
        /// <param name="TabIndex">作成したインデックスを返します。</param>
        private void CreateTab(
            CommonDefine.TabCotegory CotegoryFlg,
            int ComponentCode,
            int ItemCode,
            ref int TabIndex,
            int BelongingToComponentCode = 0,
            int BelongingToItemCode = 0,
            bool SubItems = true)
        {
            try
            {
                // Index0は作成しない
                if (TabIndex == 0)
                {
                    // A requested index of 0 becomes 1, so a new page is never inserted in front
                    // of the page at index 0.
                    TabIndex++;
                }

                // Layout of the tab control is held while the page is built and attached. The
                // finally block resumes it on every exit, including after an exception.
                TabCollections.SuspendLayout();
                EstimateInputPage PageData = new EstimateInputPage();

                // 初期データを作成
                BuildNewPage(CotegoryFlg, ref PageData, TabCollections.TabPages.Count + 1);

                // BuildNewPage was given TabCollections.TabPages.Count + 1, the count before this
                // page is added. The codes stored next tie the new page to the parent page and row
                // it belongs to.
                PageData.Cotegory = CotegoryFlg;
                PageData.ComponentCode = ComponentCode;
                PageData.ItemCode = ItemCode;
                PageData.BelongingToComponentCode = BelongingToComponentCode;
                PageData.BelongingToItemCode = BelongingToItemCode;
                PageData.SubItems = SubItems;

                // 初期行を追加
                DataGridViewRow[] AddRow = new DataGridViewRow[CommonDefine.s_MaxInitLineCount];
                // Every new page starts with s_MaxInitLineCount rows. Each row's cells are created
                // from the page grid and given a value array sized by the column enum for the page
                // kind: GridComponentColumn for Component pages, GridItemColumn for all others. As
                // a result all cells start as null.
                for (int CntUp = 0; CntUp < CommonDefine.s_MaxInitLineCount; CntUp++)
                {
                    DataGridViewRow NewRow = new DataGridViewRow();
                    NewRow.CreateCells(PageData.EntryDGV);
                    if (CotegoryFlg == CommonDefine.TabCotegory.Component)
                    {
                        NewRow.SetValues(new object[System.Enum.GetNames(typeof(GridComponentColumn)).Length]);
                    }
                    else
                    {
                        NewRow.SetValues(new object[System.Enum.GetNames(typeof(GridItemColumn)).Length]);
                    }
                    AddRow[CntUp] = NewRow;
                }
                // Rows are collected first and added to the grid in a single AddRange call.
                PageData.EntryDGV.Rows.AddRange(AddRow);

                // 有効データがっなかった場合のロック
                bool CellLock = false;
                // Only Component pages are checked. When GetComponentCellLock returns true, every
                // column is made read-only. Otherwise InputFlg is set to 1 on every initial row.
                if (CotegoryFlg == CommonDefine.TabCotegory.Component)
                {
                    // 小項目テーブルを調べてComponentコードが見つからなかった場合グリッドをロックする
                    CellLock = GetComponentCellLock(ItemCode, CellLock);

                    if (CellLock)
                    {
                        // グリッドをロック
                        // ReadOnlyプロパティを設定し、グリッドを参照専用モードにします
                        // ここで指定されたtrue/falseが、グリッド内のセルを編集すことができるかどうかを決める
                        foreach (DataGridViewColumn column in PageData.EntryDGV.Columns)
                        {
                            column.ReadOnly = CellLock;
                        }
                    }
                    else
                    {
                        foreach (DataGridViewRow rowData in PageData.EntryDGV.Rows)
                        {
                            rowData.Cells[(int)GridComponentColumn.InputFlg].Value = 1;
                        }
                    }
                }

                // If TabIndex is past the last used index, the page is appended and TabIndex is
                // rewritten to its real position. Otherwise the page is inserted at TabIndex in
                // both collections, shifting later pages up by one. Example: with pages 0 to 2, a
                // request for 5 appends and returns 3; a request for 2 inserts at 2 and moves the
                // old page 2 to 3.
                if (m_EntryPage.Count - 1 < TabIndex)
                {
                    TabCollections.TabPages.Add(PageData.EntryTab);
                    m_EntryPage.Add(PageData);
                    TabIndex = m_EntryPage.Count - 1;
                }
                else
                {
                    TabCollections.TabPages.Insert(TabIndex, PageData.EntryTab);
                    m_EntryPage.Insert(TabIndex, PageData);
                }
                // Marks the estimate as changed.
                m_bChengeAns = true;
                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
            finally
            {
                TabCollections.ResumeLayout();
            }
        }

        /// <summary>
        /// 作成したTabページにタイトルをセット
        /// </summary>
        /// <param name="CotegoryFlg">作成したタブの部類</param>
        /// <param name="componentname">コンポーネント名</param>
        /// <param name="TabIndex">作成したタブのインデックス</param>
        /// <param name="Componentcode">コンポーネントコード</param>
        /// <param name="ComponentChar">親コンポーネントを問い合わせた場合の名称コード</param>
        /// <param name="ItemCnt">親コンポーネントからドリルを下ろして問い合わせた場合の名称コード用のナンバリング</param>
        private void CreateTabSetTitle(
            CommonDefine.TabCotegory CotegoryFlg,
            string componentname,
            int TabIndex,
            int Componentcode,
            string ComponentChar,
            int ItemCnt = 0)
        {
            try
            {
                // The page must already have been placed by CreateTab at TabIndex. Label 2 holds
                // the page's own title; on non-Component pages, label 3 holds the parent page's
                // title.
                EstimateInputPage PageData = m_EntryPage[TabIndex];
                String OldItemName = String.Empty;
                String newItemName = String.Empty;
                if (CotegoryFlg == CommonDefine.TabCotegory.Component)
                {
                    // A Component page title joins ComponentChar, CompornentDelimiter and the
                    // component name.
                    newItemName = ComponentChar + CompornentDelimiter + componentname;
                    PageData.EntryLabel[2].Text = newItemName;
                    PageData.EntryLabel[2].BackColor = MiddleColor;

                    // lblWrok is used as a measuring label: it receives the bold 12-point font and
                    // the new text, and its Width is compared with the target label. The target is
                    // only ever widened, to that width plus 5 pixels, and never narrowed.
                    lblWrok.Font = new System.Drawing.Font(
                        "ＭＳ 明朝",
                        (float)12,
                        ((System.Drawing.FontStyle)(FontStyle.Bold)),
                        System.Drawing.GraphicsUnit.Point,
                        ((byte)(128)));
                    lblWrok.Text = newItemName;

                    if (PageData.EntryLabel[2].Width < lblWrok.Width)
                    {
                        PageData.EntryLabel[2].Width = lblWrok.Width + 5;
                    }
                }
                else
                {
                    // Both start at -1 so that, when TabToRowCount finds no parent row, the titles
                    // stay empty rather than being built from a wrong page.
                    int MyLineCnt = -1;
                    int MyTabCnt = -1;
                    // Tabから行数と親TAB番号を返す
                    TabToRowCount(TabIndex, ref MyTabCnt, ref MyLineCnt);
                    if (MyTabCnt != -1 && MyLineCnt != -1)
                    {
                        OldItemName = m_EntryPage[MyTabCnt].EntryLabel[2].Text;
                        // The child title is the first character of the parent's title, a
                        // full-width dash, ItemCnt, a full-width colon and the name. For a parent
                        // title starting with "B", ItemCnt 3 and name "X", the result is "B－3：X".
                        newItemName = OldItemName.Substring(0, 1) + "－" + ItemCnt.ToString() + "：" + componentname;
                    }
                    PageData.EntryLabel[2].Text = newItemName;
                    // Label 3 repeats the parent's title and shares its colour, so the child page
                    // shows which page it belongs to.
                    PageData.EntryLabel[3].Text = OldItemName;
                    PageData.EntryLabel[3].BackColor = MiddleColor;

                    lblWrok.Font = new System.Drawing.Font(
                        "ＭＳ 明朝",
                        (float)12,
                        ((System.Drawing.FontStyle)(FontStyle.Bold)),
                        System.Drawing.GraphicsUnit.Point,
                        ((byte)(128)));
                    // The parent title is measured first. When label 3 must widen, label 2 is
                    // moved to start 10 pixels after label 3's new width, keeping label2's
                    // vertical position.
                    lblWrok.Text = OldItemName;
                    if (PageData.EntryLabel[3].Width < lblWrok.Width)
                    {
                        PageData.EntryLabel[3].Width = lblWrok.Width + 5;
                        PageData.EntryLabel[2].Location = new Point(
                            PageData.EntryLabel[3].Width + 10,
                            label2.Location.Y);
                    }

                    lblWrok.Font = new System.Drawing.Font(
                        "ＭＳ 明朝",
                        (float)12,
                        ((System.Drawing.FontStyle)(FontStyle.Bold)),
                        System.Drawing.GraphicsUnit.Point,
                        ((byte)(128)));
                    // The child's own title is then measured and label 2 widened to fit it.
                    lblWrok.Text = newItemName;
                    if (PageData.EntryLabel[2].Width < lblWrok.Width)
                    {
                        PageData.EntryLabel[2].Width = lblWrok.Width + 5;
                    }

                }
                // The tab caption is the bare name followed by a full-width space.
                PageData.EntryTab.Text = componentname + "　";
                // Only Component pages are brought to the front, and only while bEventStopFlg is
                // clear, so loading many pages with events stopped does not keep switching the
                // visible tab.
                if (CotegoryFlg == CommonDefine.TabCotegory.Component && !bEventStopFlg)
                {
                    TabCollections.SelectedTab = PageData.EntryTab;
                }

                m_bChengeAns = true;
                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
            finally
            {
                TabCollections.ResumeLayout();
            }
        }

        /// <summary>
        /// 外部業者名を返却
        /// </summary>
        /// <param name="SubConstructorCode">外部業者コード</param>
        /// <returns>外部業者名</returns>
        private String GetSubConstructorName(int SubConstructorCode)
        {
            // Codes equal to the keys of s_AmountMoney entries 1 and 3 map straight to those
            // entries' fixed names without a query. Any other code is looked up in the
            // subcontractor table by primary key.
            DB.IOAccess.IOMSubContractor IOMAccess = new DB.IOAccess.IOMSubContractor();
            try
            {
                if (SubConstructorCode == CommonDefine.s_AmountMoney[1].Key)
                {
                    return CommonDefine.s_AmountMoney[1].Value;
                }
                else if (SubConstructorCode == CommonDefine.s_AmountMoney[3].Key)
                {
                    return CommonDefine.s_AmountMoney[3].Value;
                }
                String CompanyName = string.Empty;
                StringBuilder PrimarykeySb = new StringBuilder();
                PrimarykeySb.Append(IOMAccess.CreatePrimarykeyString(SubConstructorCode));
                DataModel.SubContractorMaster SubContractorData = new DataModel.SubContractorMaster();
                //該当の業者を取得する
                if (IOMAccess.SelectAction(PrimarykeySb.ToString(), ref SubContractorData, true))
                {
                    // When no record matches, CompanyName stays empty and an empty string is
                    // returned, the same result as after an exception.
                    CompanyName = SubContractorData.CompanyName;
                }
                return CompanyName;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return String.Empty;
            }
            finally
            {
                // The accessor is closed on every path, including the early returns for the two
                // fixed codes, since finally runs after those returns.
                IOMAccess.close();
                IOMAccess = null;
            }
        }

        /// <summary>
        /// 外部業者名を返却
        /// </summary>
        /// <param name="SubConstructorCode">外部業者コード</param>
        /// <param name="SubConstrName">外部業者会社名</param>
        /// <returns>外部業者名</returns>
        private String GetSubConstructorName(int SubConstructorCode, String SubConstrName)
        {
            DB.IOAccess.IOMSubContractor IOMAccess = new DB.IOAccess.IOMSubContractor();
            try
            {
                String CompanyName = string.Empty;
                // Same fixed-code mapping as the single-argument overload. Any other code returns
                // the caller-supplied SubConstrName, and the subcontractor table is not queried.
                if (SubConstructorCode == CommonDefine.s_AmountMoney[1].Key)
                {
                    CompanyName = CommonDefine.s_AmountMoney[1].Value;
                }
                else if (SubConstructorCode == CommonDefine.s_AmountMoney[3].Key)
                {
                    CompanyName = CommonDefine.s_AmountMoney[3].Value;
                }
                else
                {
                    CompanyName = SubConstrName;
                }
                return CompanyName;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return String.Empty;
            }
            finally
            {
                IOMAccess.close();
                IOMAccess = null;
            }
        }

        /// <summary>
        /// 現場指示データをグリッドデータに設定
        /// </summary>
        /// <param name="tabcnt">タブインデックス</param>
        /// <param name="linecnt">グリッドラインインデックス</param>
        /// <param name="Datalist">現場指示データ</param>
        /// <param name="SubConstr">外部業者名</param>
        /// <param name="bDBAccess">マスタからデータを取得するかどうか</param>
        private void SetItemWorkRowData(
            int tabcnt,
            int linecnt,
            EstimateDataDetail Datalist,
            string SubConstr,
            Boolean bDBAccess = true)
        {
            // Copies one detail record into row linecnt of page tabcnt. That row must already
            // exist, for example one of the initial rows added by CreateTab.
            DataGridViewRow rowData = m_EntryPage[tabcnt].EntryDGV.Rows[linecnt];
            rowData.Cells[(int)GridComponentColumn.ConstructionCode].Value = Datalist.ConstructionCode;
            rowData.Cells[(int)GridComponentColumn.ComponentCode].Value = Datalist.ComponentCode;
            rowData.Cells[(int)GridComponentColumn.ItemCode].Value = Datalist.ItemCode;
            rowData.Cells[(int)GridComponentColumn.SpecCode].Value = Datalist.SpecCode;
            rowData.Cells[(int)GridComponentColumn.ItemName].Value = Datalist.ItemName;
            rowData.Cells[(int)GridComponentColumn.SpecName].Value = Datalist.SpecName;

            // A non-zero quantity is shown with two decimals and thousands separators: 3 becomes
            // "3.00" and 1234.5 becomes "1,234.50". Zero goes through "#,#.##", which renders it
            // as empty text, so the cell looks blank.
            if (Datalist.UnitCount != 0)
            {
                rowData.Cells[(int)GridComponentColumn.UnitCount].Value = Datalist.UnitCount.ToString("#,0.00");
            }
            else
            {
                rowData.Cells[(int)GridComponentColumn.UnitCount].Value = Datalist.UnitCount.ToString("#,#.##");
            }

            rowData.Cells[(int)GridComponentColumn.UnitName].Value = Datalist.UnitName;
            // "#,#" shows whole numbers with separators and renders zero as empty text: 2500
            // becomes "2,500", while 0 becomes "".
            rowData.Cells[(int)GridComponentColumn.UnitPrice].Value = Datalist.UnitPrice.ToString("#,#");
            rowData.Cells[(int)GridComponentColumn.LineTotal].Value = Datalist.LineTotal.ToString("#,#");
            rowData.Cells[(int)GridComponentColumn.Note].Value = Datalist.Note;
            rowData.Cells[(int)GridComponentColumn.SubConstractorCode].Value = Datalist.CompanyCode;
            // bDBAccess chooses the name source. True queries the subcontractor table for this
            // row; false uses the SubConstr passed in. The two fixed s_AmountMoney codes give the
            // same name either way.
            if (bDBAccess)
            {
                rowData.Cells[(int)GridComponentColumn.SubConstractorName].Value = GetSubConstructorName(Datalist.CompanyCode);
            }
            else
            {
                rowData.Cells[(int)GridComponentColumn.SubConstractorName].Value = GetSubConstructorName(Datalist.CompanyCode, SubConstr);
            }

            // On Component pages the record's InputFlg and expenses flag are copied. InputFlg 0
            // locks the LineTotal cell, and any other value unlocks it.
            if (m_EntryPage[tabcnt].Cotegory == CommonDefine.TabCotegory.Component)
            {
                rowData.Cells[(int)GridComponentColumn.InputFlg].Value = Datalist.InputFlg;
                rowData.Cells[(int)GridComponentColumn.ExpensesFlg].Value = Datalist.MyExpensesFlg;
                if (Datalist.InputFlg == 0)
                {
                    rowData.Cells[(int)GridComponentColumn.LineTotal].ReadOnly = true;
                }
                else
                {
                    rowData.Cells[(int)GridComponentColumn.LineTotal].ReadOnly = false;
                }
            }
            else
            {
                // On Item pages the expenses checkbox is made editable and given a tooltip. Rows
                // on other kinds of page get neither the flags nor any lock change.
                if (m_EntryPage[tabcnt].Cotegory == CommonDefine.TabCotegory.Item)
                {
                    rowData.Cells[(int)GridComponentColumn.ExpensesFlg].ReadOnly = false;
                    rowData.Cells[(int)GridComponentColumn.ExpensesFlg].ToolTipText = "チェックボックスをＯＮにして、\n[マスタ登録]ボタンを押すと、\n項目が小項目マスタへ登録されます。";
                }
            }
        }

        /// <summary>
        /// 現場指示データをグリッドデータに設定
        /// </summary>
        /// <param name="tabcnt">タブインデックス</param>
        /// <param name="linecnt">グリッドラインインデックス</param>
        /// <param name="Datalist">現場指示データ</param>
        private void SetRowData(
            int tabcnt,
            int linecnt,
            EstimateDataDetail Datalist)
        {
            // Like SetItemWorkRowData but without SpecCode, without a company-name lookup and
            // without per-category handling. SpecName and Note are made editable on every row this
            // fills.
            DataGridViewRow rowData = m_EntryPage[tabcnt].EntryDGV.Rows[linecnt];
            rowData.Cells[(int)GridComponentColumn.ConstructionCode].Value = Datalist.ConstructionCode;
            rowData.Cells[(int)GridComponentColumn.ComponentCode].Value = Datalist.ComponentCode;
            rowData.Cells[(int)GridComponentColumn.ItemCode].Value = Datalist.ItemCode;
            rowData.Cells[(int)GridComponentColumn.ItemName].Value = Datalist.ItemName;
            rowData.Cells[(int)GridComponentColumn.SpecName].Value = Datalist.SpecName;
            if (Datalist.UnitCount != 0)
            {
                rowData.Cells[(int)GridComponentColumn.UnitCount].Value = Datalist.UnitCount.ToString("#,0.00");
            }
            else
            {
                rowData.Cells[(int)GridComponentColumn.UnitCount].Value = Datalist.UnitCount.ToString("#,#.##");
            }
            rowData.Cells[(int)GridComponentColumn.UnitName].Value = Datalist.UnitName;
            // Quantity and amounts use the same display formats as SetItemWorkRowData, so zero
            // values appear as empty cells.
            rowData.Cells[(int)GridComponentColumn.UnitPrice].Value = Datalist.UnitPrice.ToString("#,#");

            rowData.Cells[(int)GridComponentColumn.SpecName].ReadOnly = false;
            rowData.Cells[(int)GridComponentColumn.Note].ReadOnly = false;

            rowData.Cells[(int)GridComponentColumn.LineTotal].Value = Datalist.LineTotal.ToString("#,#");
            rowData.Cells[(int)GridComponentColumn.Note].Value = Datalist.Note;
            rowData.Cells[(int)GridComponentColumn.SubConstractorCode].Value = Datalist.MyExpensesFlg;
            rowData.Cells[(int)GridComponentColumn.SubConstractorName].Value = Datalist.InputFlg;
        }

        /// <summary>
        /// 出力用総合計用のデータを新規で作成するとき使用
        /// </summary>
        /// <param name="datalist">現場データ</param>
        private void InitDispTotalPage(List<EstimateData> datalist)
        {
            try
            {
                // コレクションの中身を空で作成する 
                if (datalist.Count == 0)
                {
                    // An empty list is filled in place with one zero-priced entry per
                    // TotalTitleName key, in the dictionary's enumeration order, so the caller's
                    // list changes as well.
                    foreach (KeyValuePair<string, string> temp in TotalTitleName)
                    {
                        EstimateData data = new EstimateData();
                        data.ConstructionCode = m_ConstructionCode;
                        data.FixedItemCode = temp.Key;
                        data.PriceValue = 0;
                        datalist.Add(data);
                    }
                }

                // ブランクの行を探す
                int iRowCount = GetBlankLineCount(dgvEntryData);

                // APが00の次のデータ行を探す
                int Proparty = 0;
                // Counts the leading entries whose FixedItemCode is null, empty or accepted by
                // chkNumeric, and stops at the first non-numeric code. Proparty ends as that
                // entry's index; for codes "1", "", "B", "D" it ends at 2.
                for (int i = 0; i < datalist.Count; i++)
                {
                    double Code = 0;
                    if (CommonMotions.chkObjectIsNull(datalist[i].FixedItemCode))
                    {
                        Proparty++;
                        continue;
                    }
                    else
                    {
                        if (!CommonMotions.chkNumeric(datalist[i].FixedItemCode, ref Code, false))
                        {
                            if (datalist[i].FixedItemCode.Length == 0)
                            {
                                Proparty++;
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            Proparty++;
                            continue;
                        }
                    }

                }

                // 0行目は使わないのでコレクションの0番目から使う   
                for (int i = Proparty; i < datalist.Count; i++)
                {
                    // When GetBlankLineCount returned 0, the first target row is chosen here. If
                    // Proparty + 2 reaches s_MaxInitLineCount, a new row is appended and used.
                    // Otherwise iRowCount takes Proparty, and Proparty is increased afterwards.
                    // Changing Proparty does not move i, whose start was fixed when the loop
                    // began.
                    if (iRowCount == 0)
                    {
                        // 表示上初期ラインの作成数に納まるならラインの追加は無し 
                        if (Proparty + 2 >= CommonDefine.s_MaxInitLineCount)
                        {
                            dgvEntryData.Rows.Add();
                            iRowCount = dgvEntryData.Rows.Count - 1;
                        }
                        else
                        {
                            iRowCount = Proparty++;
                        }
                    }

                    // Each entry advances to the next row, or to a newly appended row once
                    // iRowCount reaches s_MaxInitLineCount. Example: a blank count of 0 and
                    // Proparty 2 (with 4 below the limit) sets iRowCount to 2, raised here to 3,
                    // so entries land on rows 3, 4, 5 and so on.
                    if (iRowCount >= CommonDefine.s_MaxInitLineCount)
                    {
                        dgvEntryData.Rows.Add();
                        iRowCount = dgvEntryData.Rows.Count - 1;
                    }
                    else
                    {
                        iRowCount++;
                    }

                    //グリッドにコレクションの内容をセット  
                    SetRowClearData(dgvEntryData, iRowCount);
                    dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.ConstructionCode].Value = datalist[i].ConstructionCode;
                    string CalcItemName = string.Empty;
                    string CalcItemCode = string.Empty;
                    // With approval, the name and code stored in the record are shown as they are.
                    // Otherwise the name comes from TotalTitleName and the code is found again by
                    // that name. A code missing from the dictionary throws, which skips the
                    // remaining entries through the catch. With duplicate names, First returns the
                    // earliest matching key.
                    if (m_ApprovalFlag)
                    {
                        CalcItemName = datalist[i].ItemName;
                        CalcItemCode = datalist[i].FixedItemCode;
                    }
                    else
                    {
                        CalcItemName = TotalTitleName[datalist[i].FixedItemCode];
                        CalcItemCode = TotalTitleName.First(x => x.Value == CalcItemName).Key;
                        // Entry "D" gets the current tax rate added in brackets with one decimal,
                        // so a rate of 10 shows as "(10.0%)" after the title.
                        if (datalist[i].FixedItemCode == "D")
                        {
                            CalcItemName =
                                String.Format("{0}({1}%)", TotalTitleName[datalist[i].FixedItemCode],
                                                             CommonMotions.AdaptationConsumptionTax(DateTime.Now).ToString("0.0"));
                        }
                    }
                    dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.ComponentCode].Value = CalcItemCode;
                    dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.ItemName].Value = CalcItemName;
                    // Count, quantity and price cells are emptied, so summary rows show an amount
                    // only.
                    dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.LineCount].Value = "";
                    dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.UnitCount].Value = "";
                    dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.UnitPrice].Value = "";

                    // Non-zero amounts use "#,0" (1234567 becomes "1,234,567"); zero uses "#,#",
                    // which shows as empty text.
                    if (datalist[i].PriceValue != 0)
                    {
                        dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.LineTotal].Value =
                           datalist[i].PriceValue.ToString("#,0");
                    }
                    else
                    {
                        dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.LineTotal].Value =
                           datalist[i].PriceValue.ToString("#,#");
                    }

                    // 区分Bの合計セルのみ編集可能にする
                    if (datalist[i].FixedItemCode == "B")
                    {
                        // Only the B row's amount is opened for typing here. Other rows keep
                        // whatever ReadOnly state they had after SetRowClearData.
                        dgvEntryData.Rows[iRowCount].Cells[(int)GridComponentColumn.LineTotal].ReadOnly = false;
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
        }

        /// <summary>
        /// 数量×単価を行小計へ入力
        /// </summary>
        /// <param name="rowData">選択行</param>
        /// <param name="iTabCnt">TABカウント</param>
        private void CalculateLineTotal(DataGridViewRow rowData, int iTabCnt)
        {
            // Returns without touching the row while bEventStopFlg is set, so loading code can
            // fill cells without triggering recalculation.
            if (bEventStopFlg) return;

            // These hold the values written back in finally and start at zero. Because finally
            // runs after every exit, including the early returns below, the cells receive whatever
            // these hold at that moment.
            double dUnitCnt = 0;
            double dUnitPrice = 0;
            int iLineTotal = 0;
            double[] dWorkUnitCnt = new double[3];
            object[] ObjWorkUnitCnt = new object[3];

            try
            {

                ObjWorkUnitCnt[0] = rowData.Cells[(int)GridComponentColumn.UnitCount].Value;
                ObjWorkUnitCnt[1] = rowData.Cells[(int)GridComponentColumn.UnitPrice].Value;
                ObjWorkUnitCnt[2] = rowData.Cells[(int)GridComponentColumn.LineTotal].Value;
                // A null or whitespace cell is replaced by zero text so that chkNumeric sees a
                // number. A non-numeric value in any of the three cells ends the calculation at
                // its check.
                if (CommonMotions.chkObjectIsNull(ObjWorkUnitCnt[0]) || ObjWorkUnitCnt[0].ToString().Trim() == "")
                {
                    ObjWorkUnitCnt[0] = "0.00";
                }

                if (CommonMotions.chkObjectIsNull(ObjWorkUnitCnt[1]) || ObjWorkUnitCnt[1].ToString().Trim() == "")
                {
                    ObjWorkUnitCnt[1] = "0.00";
                }

                if (CommonMotions.chkObjectIsNull(ObjWorkUnitCnt[2]) || ObjWorkUnitCnt[2].ToString().Trim() == "")
                {
                    ObjWorkUnitCnt[2] = "0";
                }

                if (!CommonMotions.chkNumeric(ObjWorkUnitCnt[0].ToString(), ref dWorkUnitCnt[0], false))
                {
                    return;
                }

                if (!CommonMotions.chkNumeric(ObjWorkUnitCnt[1].ToString(), ref dWorkUnitCnt[1], false))
                {
                    return;
                }

                if (!CommonMotions.chkNumeric(ObjWorkUnitCnt[2].ToString(), ref dWorkUnitCnt[2], false))
                {
                    return;
                }

                dUnitCnt = dWorkUnitCnt[0];
                dUnitPrice = dWorkUnitCnt[1];
                // The existing line total, rounded, is the default result; it is kept when
                // quantity or price is zero.
                iLineTotal = CommonMotions.cnvRound(dWorkUnitCnt[2]);

                if (dWorkUnitCnt[0] != 0 && dWorkUnitCnt[1] != 0)
                {
                    // With both quantity and price non-zero, the total is their rounded product:
                    // 2.5 × 1,000 gives 2500, shown as "2,500".
                    iLineTotal = CommonMotions.cnvRound(dWorkUnitCnt[0] * dWorkUnitCnt[1]);
                }

                // For a non-zero quantity, a zero price and a non-zero total, the typed total is
                // kept as the result, so a lump-sum amount survives when no unit price is entered.
                if (dWorkUnitCnt[0] != 0 && dWorkUnitCnt[1] == 0 && dWorkUnitCnt[2] != 0)
                {
                    iLineTotal = CommonMotions.cnvRound(dWorkUnitCnt[2]);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
            finally
            {
                // 計算結果をセルへ書き戻す
                if (iTabCnt != 0)
                {
                    // On pages other than index 0 all three cells are rewritten in display format.
                    // A zero quantity, price or total becomes empty text through "#,#.##" or
                    // "#,#".
                    if (dUnitCnt != 0)
                    {
                        rowData.Cells[(int)GridComponentColumn.UnitCount].Value = dUnitCnt.ToString("#,0.00");
                    }
                    else
                    {
                        rowData.Cells[(int)GridComponentColumn.UnitCount].Value = dUnitCnt.ToString("#,#.##");
                    }
                    rowData.Cells[(int)GridComponentColumn.UnitPrice].Value = dUnitPrice.ToString("#,#");
                    rowData.Cells[(int)GridComponentColumn.LineTotal].Value = iLineTotal.ToString("#,#");
                }
                else
                {
                    // On page index 0 only the line total is rewritten, from the parsed cell
                    // value, so quantity and price stay as they were typed.
                    rowData.Cells[(int)GridComponentColumn.LineTotal].Value = dWorkUnitCnt[2].ToString("#,#");
                }
            }
        }

        /// <summary>
        /// 品名ページの合計を計算
        /// </summary>
        /// <param name="tabCnt">TABカウント</param>
        private void CalculateItemPageTotal(int tabCnt)
        {
            if (bEventStopFlg) return;

            int dPageTotal = 0;
            // dPageTotal is an int sum built from the line totals through cnvInt after each row
            // has been recalculated.
            DataGridViewEX ent = m_EntryPage[tabCnt].EntryDGV;

            try
            {
                // SetDataCount and CalculateAmountAllocate run after the row loop inside the try
                // block, so an exception during the loop skips both of them.
                ent.SuspendLayout();
                // ページ上のグリッド内を周回します
                for (int i = 0; i < ent.Rows.Count; i++)
                {
                    // Each row passing ChkGridLineEffectiveness is recalculated before its total
                    // is read, so the sum reflects the freshly written cell.
                    if (ChkGridLineEffectiveness(ent.Rows[i]))
                    {
                        // 行小計を計算
                        CalculateLineTotal(ent.Rows[i], tabCnt);
                        // ページの合計へ足し合わせる
                        dPageTotal += CommonMotions.cnvInt(ent.Rows[i].Cells[(int)GridComponentColumn.LineTotal].Value);
                    }
                }

                // 入力件数合計
                SetDataCount();

                // 案分調整
                CalculateAmountAllocate();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
            finally
            {
                // ページ合計を更新
                if (tabCnt != 0)
                {
                    // The page total goes to label 1, with zero shown as empty text.
                    // CalculateComponentPageTotal copies this label into the parent row, so the
                    // label must be up to date before that copy.
                    m_EntryPage[tabCnt].EntryLabel[1].Text = dPageTotal.ToString("#,#");
                }
                ent.ResumeLayout();
            }
        }

        /// <summary>
        /// コンポーネントページの合計を計算
        /// </summary>
        /// <param name="tabCnt">TABカウント</param>
        private void CalculateComponentPageTotal(int tabCnt)
        {
            if (bEventStopFlg) return;

            int dPageTotal = 0;
            DataGridViewEX ent = m_EntryPage[tabCnt].EntryDGV;
            try
            {
                ent.SuspendLayout();
                // ページ上のグリッド内を周回します
                for (int i = 0; i < ent.Rows.Count; i++)
                {
                    DataGridViewRow rowData = ent.Rows[i];
                    if (ChkGridLineEffectiveness(rowData))
                    {
                        // A row whose component, item and spec codes are all non-zero is a direct
                        // line, and its total comes from quantity times price. A row missing any
                        // of them stands for a child page, whose total replaces the line total.
                        double dIlItemCode = CommonMotions.cnvDouble(rowData.Cells[(int)GridComponentColumn.ComponentCode].Value);
                        double dIlCategoryCode = CommonMotions.cnvDouble(rowData.Cells[(int)GridComponentColumn.ItemCode].Value);
                        double dIlSpecCode = CommonMotions.cnvDouble(rowData.Cells[(int)GridComponentColumn.SpecCode].Value);
                        if (dIlItemCode != 0 && dIlCategoryCode != 0 && dIlSpecCode != 0)
                        {
                            // 行小計を計算
                            CalculateLineTotal(rowData, tabCnt);
                        }
                        else
                        {
                            int MyTabCnt = 0;
                            // 品名コードを持つ対象行数を取り出す
                            RowToTabCount(tabCnt, i, ref MyTabCnt);
                            // This relies on RowToTabCount leaving MyTabCnt at or above zero only
                            // when a child tab is linked to the row. The value starts at 0, so it
                            // must be set to a negative number when no tab is found.
                            if (MyTabCnt >= 0)
                            {
                                // 項目ページ計算して、行小計の値を置き換える。
                                CalculateItemPageTotal(MyTabCnt);
                                // The child page is recalculated first so its label 1 is current,
                                // and then that text, for example "12,000", becomes this row's
                                // LineTotal.
                                ent.Rows[i].Cells[(int)GridComponentColumn.LineTotal].Value = m_EntryPage[MyTabCnt].EntryLabel[1].Text.ToString();
                            }
                            else
                            {
                                // 行小計を計算
                                CalculateLineTotal(rowData, tabCnt);
                            }
                        }

                        // ページの合計へ足し合わせる
                        dPageTotal += CommonMotions.cnvInt(ent.Rows[i].Cells[(int)GridComponentColumn.LineTotal].Value);
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
            finally
            {
                // ページ合計を更新
                if (tabCnt != 0)
                {
                    // Same as for item pages: label 1 receives the sum, and zero displays as empty
                    // text.
                    m_EntryPage[tabCnt].EntryLabel[1].Text = dPageTotal.ToString("#,#");
                }
                ent.ResumeLayout();
            }
        }

        /// <summary>
        /// 計算
        /// </summary>
        private void CalculateTotalPageTotal()
        {
            if (bEventStopFlg) return;

            // iMaterial is the sum of the detail rows, iBlackLine the running subtotal, and
            // iTextTotal the tax on it.
            int iMaterial = 0;
            int iTextTotal = 0;
            int iBlackLine = 0;

            try
            {
                dgvEntryData.SuspendLayout();
                // ページ上のグリッド内を周回します
                for (int i = 0; i < dgvEntryData.Rows.Count; i++)
                {
                    DataGridViewRow rowData = dgvEntryData.Rows[i];
                    // Only rows whose ComponentCode is accepted by chkNumeric are summed, so
                    // summary rows keyed by letters such as "B" or "D" do not add to iMaterial.
                    if (ChkGridLineEffectiveness(rowData) && CommonMotions.chkNumeric(rowData.Cells[(int)GridComponentColumn.ComponentCode].Value, false))
                    {
                        iMaterial += CommonMotions.cnvInt(rowData.Cells[(int)GridComponentColumn.LineTotal].Value);
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
            finally
            {
                // 実際に合計を算出する行数を取得
                foreach (DataGridViewRow row in dgvEntryData.Rows)
                {
                    // The summary pass sits in finally, so it also runs after an exception in the
                    // summing loop, using whatever iMaterial had reached.
                    if (!CommonMotions.chkObjectIsNull(row.Cells[(int)GridComponentColumn.ComponentCode].Value))
                    {
                        // Summary rows are matched against TotalTitleKeysList positions 0 to 4 and
                        // must appear in the grid in that order, because each uses values set by
                        // the rows above. Row 0 receives iMaterial and restarts the subtotal from
                        // it, row 1 adds its own amount, row 2 shows the subtotal, row 3 the tax,
                        // and row 4 their sum.
                        if (CommonMotions.cnvString(row.Cells[(int)GridComponentColumn.ComponentCode].Value).Equals(TotalTitleKeysList[0]))
                        {
                            row.Cells[(int)GridComponentColumn.LineTotal].Value = iMaterial.ToString("#,#");
                            iBlackLine = iMaterial;
                        }
                        else if (CommonMotions.cnvString(row.Cells[(int)GridComponentColumn.ComponentCode].Value).Equals(TotalTitleKeysList[1]))
                        {
                            iBlackLine = iBlackLine + CommonMotions.cnvInt(row.Cells[(int)GridComponentColumn.LineTotal].Value);
                        }
                        else if (CommonMotions.cnvString(row.Cells[(int)GridComponentColumn.ComponentCode].Value).Equals(TotalTitleKeysList[2]))
                        {
                            row.Cells[(int)GridComponentColumn.LineTotal].Value = iBlackLine.ToString("#,#");
                        }
                        else if (CommonMotions.cnvString(row.Cells[(int)GridComponentColumn.ComponentCode].Value).Equals(TotalTitleKeysList[3]))
                        {
                            double dCnsmpRate = 0;
                            // Approved estimates use the rate for the approval date: its short
                            // date string has the slashes removed and is passed through cnvInt to
                            // the rate lookup. Others use today's rate. In both cases the returned
                            // rate is divided by 100.
                            if (m_ApprovalFlag)
                            {
                                dCnsmpRate = CommonMotions.AdaptationConsumptionTax(
                                                 CommonMotions.cnvInt(
                                                    ClsCommonApproval.ConstrAppDate(m_ConstructionCode, 1, 1).ToShortDateString().Replace("/", ""))) / 100;

                            }
                            else
                            {
                                dCnsmpRate = CommonMotions.AdaptationConsumptionTax(DateTime.Now) / 100;
                            }
                            // The tax is rounded through cnvRound before the int cast. With a
                            // subtotal of 105,000 (100,000 material plus 5,000 on row 1) and a
                            // dCnsmpRate of 0.1, the tax is 10,500 and the total on row 4 becomes
                            // 115,500.
                            iTextTotal = (int)CommonMotions.cnvRound(iBlackLine * dCnsmpRate);
                            // 消費税 = 小計 × 消費税率
                            row.Cells[(int)GridComponentColumn.LineTotal].Value = iTextTotal.ToString("#,#");
                        }
                        else if (CommonMotions.cnvString(row.Cells[(int)GridComponentColumn.ComponentCode].Value).Equals(TotalTitleKeysList[4]))
                        {
                            // 総額 = 小計 + 消費税
                            row.Cells[(int)GridComponentColumn.LineTotal].Value = (iBlackLine + iTextTotal).ToString("#,#");
                        }
                    }
                }
                dgvEntryData.ResumeLayout();
            }
        }
    }
}
