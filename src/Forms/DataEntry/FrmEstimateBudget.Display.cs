/*
 * Builds the header fields and the budget grid dgvAllDisplay for the construction code held in
 * m_ConstructionCode, and keeps the grid's subtotal and block-total rows consistent. InitDataLoad
 * reads the saved budget values, then GetEstimateData clears the grid and appends sections in a
 * fixed order: outsourced work per company, own work, public-works blocks when
 * m_PublicConstruction is set, purchases, expenses, other, fraction, the grand total and padding
 * rows. After that, ExistEstimateData lays saved detail over the grid and CalcBlockTotalLoop
 * recomputes the sums. Rows are told apart by hidden cells (rowType, titleFlg, chgFlg,
 * groupCount), which the total calculators scan to decide what to add. SetDisplayObject must run
 * before any method that indexes m_dispLabelControl, and ChkPublicWorks sets the flag that
 * GetEstimateData and InitSettingLoad read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 見積予算書作成クラス
    /// </summary>
    public partial class FrmEstimateBudget : System.Windows.Forms.Form
    {
        /// <summary>
        /// 画面項目列挙値
        /// </summary>
        private enum DispControl
        {
            /// <summary>
            /// Each value is an index into m_dispLabelControl; max is a member too, so
            /// Enum.GetNames yields 9 names and the array gets 9 slots, with slot 8 never assigned.
            /// </summary>
            constructionCode = 0,
            constructionName,
            facilityName,
            deliveryDate,
            price,
            consTime,
            personIncharge,
            fieldNote,
            max
        };

        /// <summary>
        /// 共通画面制御定義
        /// </summary>
        private void InitSettingLoad()
        {
            // 初期化
            try
            {
                // グリッド・ウィンドウサイズの倍率を保持する。
                m_GridWidth = dgvAllDisplay.Width;
                // The starting sizes are captured before the product-type check below, so they are
                // recorded for every product type, not only the default one.
                m_WindowWidth = this.Width;
                m_WindowHeight = this.Height;

                // 製品種別が既定以外の場合は、処理しない。
                if (ProductDefine.ProductType != 0)
                {
                    // For a non-zero product type btnCommonTemporary keeps whatever visibility it
                    // already had, because the code below never runs.
                    return;
                }

                // 社長と権限ランクO以上、共通仮設計算書ボタンの表示を考慮して使用可能とする
                Boolean blDisp = false;
                // Index 0 picks the first entry of SecurityRankList, and its Key is compared with
                // the login user's rank.
                int VALIDITY = 0;
                // The button is shown only when both conditions hold: the user is the admin code
                // or has the first-listed rank, and m_PublicConstruction is true. A matching user
                // on a non-public construction still gets false.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode ||
                        CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[VALIDITY].Key)
                {
                    if (m_PublicConstruction == true)
                    {
                        blDisp = true;
                    }
                }
                btnCommonTemporary.Visible = blDisp;
            }
            catch (Exception ex)
            {
                // Errors are only logged; the form keeps running with whatever visibility was set
                // before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // サイズ変更時の位置調整
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            try
            {
                // The three widths start from their base sizes in s_CellSize; when bNormal is true
                // these base widths are written back unchanged.
                DataGridViewEX thisGrid = dgvAllDisplay;
                int readWidth = s_CellSize[(int)GridIndex.linkString1];
                int inputWidth = s_CellSize[(int)GridIndex.linkString2];
                int remarkWidth = s_CellSize[(int)GridIndex.remark];
                // 最大化時の、３項目の幅を変更する。
                if (!bNormal)
                {
                    // 表示項目の総数
                    int totalWidth = 0;
                    // totalWidth is the sum of every base column width, including the three
                    // columns that are about to grow.
                    for (int i = 0; i < s_CellSize.Length; i++)
                    {
                        totalWidth += s_CellSize[i];

                    }

                    // 残幅の算出
                    int percentWidth = (thisGrid.Width - totalWidth - thisGrid.RowHeadersWidth) / 3;
                    // The leftover width is split evenly and the remainder of the integer division
                    // is dropped. Example: grid 1500, columns 1200, row header 40 gives
                    // (1500-1200-40)/3 = 86 added to each column. If the grid is narrower than the
                    // columns, the share is negative and the columns shrink.
                    readWidth += percentWidth;
                    inputWidth += percentWidth;
                    remarkWidth += percentWidth;
                }

                // ３項目の幅設定
                thisGrid.Columns[(int)GridIndex.linkString1].Width = readWidth;
                thisGrid.Columns[(int)GridIndex.linkString2].Width = inputWidth;
                thisGrid.Columns[(int)GridIndex.remark].Width = remarkWidth;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 表示する情報を設定する。
        private void SetDisplayObject()
        {
            // The count includes the max member, so the array has one more slot than there are
            // controls; ClearDisplay skips that empty slot through its null check.
            int maxCount = Enum.GetNames(typeof(DispControl)).Length;
            m_dispLabelControl = new Control[maxCount];

            // The array order follows DispControl, so header code can address controls by meaning
            // rather than by designer name.
            m_dispLabelControl[(int)DispControl.constructionCode] = lblLabel01;
            m_dispLabelControl[(int)DispControl.constructionName] = lblLabel02;
            m_dispLabelControl[(int)DispControl.facilityName] = lblLabel03;
            m_dispLabelControl[(int)DispControl.deliveryDate] = lblLabel04;
            // Price and construction time are input boxes rather than labels; BudgetInputReadOnly
            // disables exactly these two slots.
            m_dispLabelControl[(int)DispControl.price] = txtPriceValue;
            m_dispLabelControl[(int)DispControl.consTime] = textBox1;
            m_dispLabelControl[(int)DispControl.personIncharge] = lblLabel05;
            m_dispLabelControl[(int)DispControl.fieldNote] = lblLabel06;

            // The approval panel and its button panel are registered as a pair in m_ApplPnlList.
            m_ApplPnlList.Add(pnlApproval);
            m_ApplPnlList.Add(pnlApprovalButton);
        }

        // 表示クリア
        private void ClearDisplay()
        {
            try
            {
                // 見積書情報の表示クリア
                foreach (Control dispLabelControl in m_dispLabelControl)
                {
                    // The null check skips the unassigned max slot, and any slot not yet filled if
                    // SetDisplayObject has not run.
                    if (!CommonMotions.chkObjectIsNull(dispLabelControl))
                    {
                        dispLabelControl.Text = "";
                    }
                }
                // The change flag is reset together with the text, so a cleared display does not
                // count as edited.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// データベースアクセス定義
        /// </summary>
        //　工事基本情報を取得する。
        private Boolean GetBaseInfoData()
        {
            // The result fills m_ConstructionBaseInfo, which DispHeader reads for the code,
            // submission date and construction type, so this must succeed first.
            IOConstructionBaseInfo sqlClsConstructionBaseInfo = new IOConstructionBaseInfo();
            try
            {
                // 情報呼び出し
                StringBuilder sbWhere = new StringBuilder();
                sbWhere.Append(sqlClsConstructionBaseInfo.CreatePrimarykeyString(m_ConstructionCode));

                // A failed select returns false, leaving m_ConstructionBaseInfo as it was.
                if (!sqlClsConstructionBaseInfo.SelectAction(sbWhere.ToString(), ref this.m_ConstructionBaseInfo, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
            finally
            {
                // The accessor is closed in finally, so the connection is released on success,
                // failure and exception alike.
                sqlClsConstructionBaseInfo.close();
                sqlClsConstructionBaseInfo = null;
            }
        }

        // 初期化データ
        private void InitDataLoad()
        {
            IOEstimateBudget sqlClsEstimateBudget = new IOEstimateBudget();
            try
            {
                StringBuilder sbWhere = new StringBuilder();
                sbWhere.Append(sqlClsEstimateBudget.CreatePrimarykeyString(m_ConstructionCode));
                // The select's return value is not checked, so the values copied below come from
                // whatever estimateBudget holds after the call, including when no saved row
                // exists.
                EstimateBudget estimateBudget = new EstimateBudget();

                // 既存データがあれば、既存情報を取得
                sqlClsEstimateBudget.SelectAction(sbWhere.ToString(), ref estimateBudget, true);

                // 積算根拠情報を取得
                m_CostCalcEditValue1 = estimateBudget.RetValue1;
                // RetValue1 to RetValue4 and RetPercent are kept as m_CostCalcEditValue1 to
                // m_CostCalcEditValue5 for later cost-basis editing.
                m_CostCalcEditValue2 = estimateBudget.RetValue2;
                m_CostCalcEditValue3 = estimateBudget.RetValue3;
                m_CostCalcEditValue4 = estimateBudget.RetValue4;
                // Order matters below: the grid is rebuilt from scratch, then saved detail is
                // restored over it, and the totals are recomputed last so that subtotal rows
                // reflect the restored values.
                m_CostCalcEditValue5 = estimateBudget.RetPercent;

                // 見積予算情報の取得
                GetEstimateData();

                // 既存情報があれば、取得する。
                ExistEstimateData();

                // 各ブロックの計を使用する
                CalcBlockTotalLoop();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The flag is cleared after loading, even when loading threw, so cell changes made
                // while filling the grid do not mark the form as changed.
                m_bChengeAns = false;
                sqlClsEstimateBudget.close();
                sqlClsEstimateBudget = null;
            }

        }

        // 参照モード
        private void BudgetInputReadOnly()
        {
            try
            {
                // Read-only mode locks the grid and the two input boxes and hides the save, delete
                // and subcontractor buttons; nothing here turns them back on.
                dgvAllDisplay.ReadOnly = true;
                m_dispLabelControl[(int)DispControl.price].Enabled = false;
                m_dispLabelControl[(int)DispControl.consTime].Enabled = false;
                btnDataEntry.Visible = false;
                btnDataDelete.Visible = false;
                btnSubContractor.Visible = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ヘッダ情報
        private Boolean DispHeader()
        {
            // Four accessors are opened up front and all four are closed in finally, whichever
            // step returns or throws.
            IOConstructionBaseInfoDetail sqlClsConstructionBaseInfoDetail = new IOConstructionBaseInfoDetail();
            IOMPersonInCharge sqlClsPersonInChargeMaster = new IOMPersonInCharge();
            IOMConstructionType sqlClsConstructionTypeMaster = new IOMConstructionType();
            IOEstimateBudget sqlClsEstimateBudget = new IOEstimateBudget();

            try
            {
                StringBuilder sbWhere = new StringBuilder();
                sbWhere.Append(sqlClsEstimateBudget.CreatePrimarykeyString(m_ConstructionCode));


                // The budget row is read without checking the result; price, construction time and
                // the person code below come from it.
                EstimateBudget tableEstimateBudget = new EstimateBudget();
                sqlClsEstimateBudget.SelectAction(sbWhere.ToString(), ref tableEstimateBudget, true);

                ////　表示
                // 工事コード
                m_dispLabelControl[(int)DispControl.constructionCode].Text = CommonMotions.cnvStringCodeFromInt(m_ConstructionBaseInfo.ConstructionCode, "-", 8);

                // 提出予定日
                m_dispLabelControl[(int)DispControl.deliveryDate].Text = CommonMotions.cnvDateToUndecidedString(m_ConstructionBaseInfo.EstimatesSubmittedDate);

                // 工事名
                sbWhere.Clear();
                // The construction name is the only required lookup. If the select fails or
                // returns no rows, the method returns false after code and date are already shown,
                // and the remaining fields are left untouched.
                sbWhere.Append(sqlClsConstructionBaseInfoDetail.CreatePrimarykeyString(m_ConstructionCode, (int)CommonDefine.ItemNumber.constructionName));
                List<ConstructionBaseInfoDetail> constructionBaseInfoDetail = new List<ConstructionBaseInfoDetail>();
                if (!sqlClsConstructionBaseInfoDetail.SelectAction(sbWhere.ToString(), ref constructionBaseInfoDetail, true) ||
                    constructionBaseInfoDetail.Count == 0)
                {
                    return false;
                }
                // Only the first detail row is used when several share the key.
                m_dispLabelControl[(int)DispControl.constructionName].Text = constructionBaseInfoDetail[0].DetailString;

                // 見積価格
                m_dispLabelControl[(int)DispControl.price].Text = tableEstimateBudget.RetValue1.ToString("#,0");

                // 施工日数
                m_dispLabelControl[(int)DispControl.consTime].Text = tableEstimateBudget.ConstructionTime.ToString("#,0.00");

                // 建物種別
                sbWhere.Clear();
                // The building-type name comes from the construction type stored on
                // m_ConstructionBaseInfo; the select result is not checked.
                sbWhere.Append(sqlClsConstructionTypeMaster.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionType));
                ConstructionTypeMaster constructionTypeMaster = new ConstructionTypeMaster();
                sqlClsConstructionTypeMaster.SelectAction(sbWhere.ToString(), ref constructionTypeMaster, true);
                m_dispLabelControl[(int)DispControl.facilityName].Text = constructionTypeMaster.NameString;

                // 積算担当者
                int iPersonCode;
                // An IntegratedCode of 0 means no estimator is recorded, so the logged-in user is
                // shown as the estimator instead.
                if (tableEstimateBudget.IntegratedCode == 0)
                {
                    iPersonCode = CommonMotions.LoginUserData.PersonCode;
                }
                else
                {
                    iPersonCode = tableEstimateBudget.IntegratedCode;
                }

                sbWhere.Clear();
                sbWhere.Append(sqlClsPersonInChargeMaster.CreatePrimarykeyString(iPersonCode));
                PersonInChargeMaster personInChargeMaster = new PersonInChargeMaster();
                sqlClsPersonInChargeMaster.SelectAction(sbWhere.ToString(), ref personInChargeMaster, true);
                m_dispLabelControl[(int)DispControl.personIncharge].Text = personInChargeMaster.PersonName;
                // The numeric code is kept in lblPersonCode next to the displayed name, so the
                // code stays available along with the name.
                lblPersonCode.Text = iPersonCode.ToString();
    
                // 現場備考
                ConstructionBaseInfoDetail constructionBaseInfoDetail1 = new ConstructionBaseInfoDetail();
                // The field memo uses the same detail accessor with the fieldMemo item number; its
                // result is not checked either.
                string sWhere = sqlClsConstructionBaseInfoDetail.CreatePrimarykeyString(m_ConstructionCode, (int)CommonDefine.ItemNumber.fieldMemo);
                sqlClsConstructionBaseInfoDetail.SelectAction(sWhere, ref constructionBaseInfoDetail1, true);
                m_dispLabelControl[(int)DispControl.fieldNote].Text = constructionBaseInfoDetail1.DetailString;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
            finally
            {
                // Each accessor is closed and its reference dropped in finally, so the early
                // return for a missing construction name closes them as well.
                sqlClsConstructionBaseInfoDetail.close();
                sqlClsConstructionBaseInfoDetail = null;
                sqlClsPersonInChargeMaster.close();
                sqlClsPersonInChargeMaster = null;
                sqlClsConstructionTypeMaster.close();
                sqlClsConstructionTypeMaster = null;
                sqlClsEstimateBudget.close();
                sqlClsEstimateBudget = null;


            }
        }

        // 公共工事チェック
        private void ChkPublicWorks()
        {
            // Decides m_PublicConstruction by checking whether the construction has any
            // own-company total-check detail row whose component code is in
            // m_CommonCosts.BiddingCode.
            IOEstimateDataDetail sqlClsEstimateDataDetail = new IOEstimateDataDetail();
            try
            {
                // The flag is cleared before any query, so a failed select or an exception leaves
                // the construction treated as non-public.
                m_PublicConstruction = false;

                // 共仮会社が含まれていれば、公共工事と判断する
                List<EstimateDataDetail> estimateDataDetail = new List<EstimateDataDetail>();
                StringBuilder sbWhere = new StringBuilder();
                
                // The primary-key condition narrows the rows to this construction, estimate type
                // MYCOMMON and data type ESTIMATE_DATA_TOTALCHK, and the IN list is appended to
                // it.
                sbWhere.Append(sqlClsEstimateDataDetail.CreatePrimarykeyString(m_ConstructionCode, (int)EstimateDataDetail.EstimateType.MYCOMMON, (int)CommonDefine.DataType.ESTIMATE_DATA_TOTALCHK));
                sbWhere.Append(" And ComponentCode In (");
                // i only marks the first bidding code, so that the first value is written without
                // a leading comma.
                int i = 0;
                foreach (int BiddingCode in m_CommonCosts.BiddingCode)
                {
                    if (i == 0)
                    {
                        sbWhere.AppendFormat("{0}", BiddingCode);
                    }
                    sbWhere.AppendFormat(", {0}", BiddingCode);
                    i++;
                }
                sbWhere.Append(")");

                // On a failed select the method returns with the flag still false.
                if (!sqlClsEstimateDataDetail.SelectAction(sbWhere.ToString(), ref estimateDataDetail, true))
                {
                    return;
                }
                // A single matching row is enough to treat the construction as public works.
                if (estimateDataDetail.Count > 0)
                {
                    m_PublicConstruction = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                sqlClsEstimateDataDetail.close();
                sqlClsEstimateDataDetail = null;
            }
        }

        // グリットデータの設定（外注・自社）
        private void DisplayGridData(int No, EstimateBudgetDetail DataRec, int DataExistLine = 0)
        {
            try
            {
                // Writes one detail row; rows written here are the ones CalcGroupTotal and
                // CalcBlockTotalLoop later add up.
                DataGridViewEX dgv = dgvAllDisplay;
                int LineNo = 0;

                // When DataExistLine is 0, a row is appended and LineNo takes its index from
                // Rows.Add.
                if (DataExistLine == 0)                 // ライン更新の場合は行追加無し
                {
                    LineNo = dgv.Rows.Add(1);
                    // The estimate price is written only for new rows outside the OtherCost group,
                    // so rows in that group keep an empty estimate cell.
                    if (DataRec.GroupCount != (int)AccountTitleGroup.OtherCost)      // その他関係以外の場合、見積額は数量表照会
                    {
                        dgv.Rows[LineNo].Cells[(int)GridIndex.estimatePrice].Value = DataRec.EstimatePrice.ToString("#,0");
                    }
                }
                // A No of 0 leaves the number cell empty.
                if (No != 0)
                {
                    dgv.Rows[LineNo].Cells[(int)GridIndex.no].Value = No;                           // 行番号
                }
                dgv.Rows[LineNo].Cells[(int)GridIndex.groupCount].Value = DataRec.GroupCount;           // グループ区分
                // The grid index is stored as text in rowCount.
                dgv.Rows[LineNo].Cells[(int)GridIndex.rowCount].Value = LineNo.ToString();              // 行番号
                dgv.Rows[LineNo].Cells[(int)GridIndex.componentCode].Value = DataRec.ComponentCode;     // 部位コード
                dgv.Rows[LineNo].Cells[(int)GridIndex.itemCode].Value = DataRec.ItemCode;               // 単位作業コード
                dgv.Rows[LineNo].Cells[(int)GridIndex.companyCode].Value = DataRec.CompanyCode;         // 会社コード
                // A leading space is added before the first link text.
                dgv.Rows[LineNo].Cells[(int)GridIndex.linkString1].Value = string.Format(" {0}", DataRec.FirstString);      //　リンク文字１
                dgv.Rows[LineNo].Cells[(int)GridIndex.linkString2].Value = DataRec.SecondString;        // リンク文字２
                // "#,0" rounds to a whole number with thousands separators, so 1234567.6 is shown
                // as "1,234,568".
                dgv.Rows[LineNo].Cells[(int)GridIndex.input].Value = DataRec.NegotiationPrice.ToString("#,0");     // 交渉単価
                dgv.Rows[LineNo].Cells[(int)GridIndex.remark].Value = DataRec.Notes;                    // 備考
                // Only the negotiation cell gets the input colour, which marks it as the editable
                // amount.
                dgv.Rows[LineNo].Cells[(int)GridIndex.input].Style.BackColor = s_InputCellColor;
                // rowType, titleFlg and chgFlg are set to "0". CalcBlockTotalLoop adds only rows
                // whose three markers are present, whose rowType equals RowItemIndex.detailBlank,
                // and whose titleFlg and chgFlg are 0.
                dgv.Rows[LineNo].Cells[(int)GridIndex.rowType].Value = "0";        // 行種別（明細）
                dgv.Rows[LineNo].Cells[(int)GridIndex.titleFlg].Value = "0";        // 行見出し
                dgv.Rows[LineNo].Cells[(int)GridIndex.chgFlg].Value = "0";        // 変更フラグ
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 空白行追加
        // 注）グリット増減による画面崩れを防ぐ
        private void SetBlankRow()
        {
            try
            {
                // The grid is padded up to s_MaxInitLineCount rows. Example: a limit of 30 and 22
                // rows adds 8 blank rows, while 35 rows adds none.
                if (dgvAllDisplay.Rows.Count <= CommonDefine.s_MaxInitLineCount)
                {
                    int setLine = CommonDefine.s_MaxInitLineCount - dgvAllDisplay.Rows.Count;
                    // When the count already equals the limit, setLine is 0 and Rows.Add is
                    // skipped.
                    if (setLine != 0)
                    {
                        dgvAllDisplay.Rows.Add(setLine);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 計行への空白行
        private void InsertBlankLine(int LoopCnt)
        {
            try
            {
                int LineCnt;
                // An empty grid gets no filler rows.
                if (dgvAllDisplay.RowCount == 0) { return; }
                // グループ計の行数を追加
                for (int i = 0; i < LoopCnt; i++)
                {
                    // Filler rows are read-only and carry chgFlg "1", which keeps them out of the
                    // detail sums in CalcBlockTotalLoop.
                    LineCnt = dgvAllDisplay.Rows.Add(1);
                    dgvAllDisplay.Rows[LineCnt].ReadOnly = true;
                    dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.chgFlg].Value = "1";
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 見積ブロックタイトル
        // 注）文字のみ、計以下の入力不可能
        private Boolean DispTitle(string TotalName, int TitleFlg)
        {
            try
            {
                int LineCnt;
                // 行の追加
                LineCnt = dgvAllDisplay.Rows.Add(1);
                // A title row is read-only and carries only the caption and titleFlg; no amounts
                // are written to it.
                dgvAllDisplay.Rows[LineCnt].ReadOnly = true;
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.linkString1].Value = TotalName;
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.titleFlg].Value = TitleFlg;    // タイトル種類
                // Colouring stops before the remark column, so the remark cell keeps its default
                // background.
                for (int i = 0; i < (int)GridIndex.remark; i++) 
                {
                    dgvAllDisplay.Rows[LineCnt].Cells[i].Style.BackColor = s_GroupRowBackColor;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        // 各合計の作成
        private Boolean CreateTotalLine(string TotalName, double EstimatePrice, double NegotiationPrice, int TotalType, int GroupFlg)
        {
            try
            {
                int LineCnt;

                // 総合計の前にブランク行を作成
                if (TotalType == (int)TotalCalc.BLOCK && GroupFlg == (int)AccountTitleBlock.MainTotal)
                {
                    // The grand total alone gets an extra blank row above it, which separates it
                    // from the block before.
                    dgvAllDisplay.Rows.Add(1);
                }
                
                // 行の追加
                LineCnt = dgvAllDisplay.Rows.Add(1);
                dgvAllDisplay.Rows[LineCnt].ReadOnly = true;

                // groupCount holds the group or block number, and the CalcGroupTotal and
                // CalcBlockTotal scans use it to find this row.
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.groupCount].Value = GroupFlg;      // グループ、ブロック区分
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.estimatePrice].Value = EstimatePrice.ToString("#,0");      // 見積価格
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.input].Value = NegotiationPrice.ToString("#,0");         // 交渉単価
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.linkString1].Value = TotalName;   // リンク文字１
                // The row type is the TotalType passed in, and the recalculation below searches
                // rows by this marker.
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.rowType].Value = TotalType;      // 行種別

                // グループ計の場合は、見出し行と共通の初期化を行う
                if (TotalType == (int)TotalCalc.GROUP)
                {
                    // Both amounts just written can be overwritten by CalcGroupTotal or
                    // CalcBlockTotal, which rescan the grid and put their own sums into the
                    // matching total row.
                    CalcGroupTotal(GroupFlg);
                    for (int i = 0; i < (int)GridIndex.remark; i++)
                    {
                        dgvAllDisplay.Rows[LineCnt].Cells[i].Style.BackColor = s_GroupRowBackColor;
                    }
                }
                else
                {
                    CalcBlockTotal(GroupFlg);
                }

                // The negotiation cell is coloured on every total row, group and block alike.
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.input].Style.BackColor = s_TotalCellBackColor;        // 交渉単価　色付
                // 最終行
                if (TotalType == (int)TotalCalc.BLOCK)
                {
                    if (GroupFlg == (int)AccountTitleBlock.MainTotal)
                    {
                        // The grand total row is drawn at double height with the number cell's
                        // font doubled, so a 9pt default becomes 18pt.
                        dgvAllDisplay.Rows[LineCnt].Height = dgvAllDisplay.Rows[LineCnt].Height * 2;                    // ２行版　高さ
                        float fsize = dgvAllDisplay.DefaultCellStyle.Font.Size;
                        Font tmpForeColor = new Font(dgvAllDisplay.DefaultCellStyle.Font.FontFamily, fsize * 2);   // ２行版　フォントサイズ
                        dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.no].Style.Font = tmpForeColor;            // ２行版　文字フォント
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        // ブロック計の作成
        private Boolean CreateBlockTotal(int BlockCnt)
        {
            try
            {
                // Every subtotal row in the whole grid is added, not only those of this block; the
                // negotiation amount is passed as 0 and left for CalcBlockTotal to fill.
                double priceTotal = 0;
                string TotalName;

                foreach (DataGridViewRow dgvRow in dgvAllDisplay.Rows)
                {
                    if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.rowType].Value) == (int)RowItemIndex.subTotal)
                    {
                        priceTotal += CommonMotions.cnvDouble(dgvRow.Cells[(int)GridIndex.estimatePrice].Value);
                    }
                }

                // The row caption is the block title followed by the fixed total suffix.
                TotalName = BlockTitle[BlockCnt] + s_TotaFixlName;
                CreateTotalLine(TotalName, priceTotal, 0, (int)TotalCalc.BLOCK, BlockCnt);

                // 工場・準備費計の場合、共仮設計を作成する。
                if (BlockCnt == (int)AccountTitleBlock.ConstructionPublicTotal)
                {
                    // After the factory and preparation cost total, the common temporary total is
                    // refreshed as well.
                    SetCommontemprartTotal();
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }


        // グループ計の行設定
        private void CalcGroupTotal(int GroupCnt)
        {
            // Nothing is recalculated while btnEnd is the active control.
            if (this.ActiveControl == btnEnd)
                return;

            try
            {
                DataGridViewEX thisDgv = dgvAllDisplay;

                int LineCnt = 0;
                double price = 0;
                double price2 = 0;

                // For group numbers 4 and 5 the common temporary total is refreshed before the
                // scan.
                if (GroupCnt == 4 || GroupCnt ==5)
                {
                    SetCommontemprartTotal();
                }
                foreach (DataGridViewRow dgvRow in thisDgv.Rows)
                {
                    // Rows are scanned from the top. Only rows of this group count, and the scan
                    // stops at the group's first subtotal row, so rows after it are never added.
                    if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.groupCount].Value) == GroupCnt)
                    {
                        // 合計行
                        if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.rowType].Value) == (int)RowItemIndex.subTotal)
                        {
                            LineCnt = dgvRow.Index;
                            break;
                        }

                        // Rows with any of the three marker cells empty, such as title rows or
                        // unused rows, are skipped.
                        if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.rowType].Value)
                            && !CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.titleFlg].Value)
                            && !CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.chgFlg].Value))
                        {
                            // A row is added when any one of the three markers matches, and each
                            // amount is added only when its cell is not null.
                            if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.rowType].Value) == (int)RowItemIndex.detailBlank ||
                                CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.titleFlg].Value) == 0 ||
                                CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.chgFlg].Value) == 0)
                            {
                                // 計を加算する。
                                if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.estimatePrice].Value))
                                {
                                    price = price + CommonMotions.cnvDouble(dgvRow.Cells[(int)GridIndex.estimatePrice].Value); 
                                }
                                if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.input].Value))
                                {
                                    price2 = price2 + CommonMotions.cnvDouble(dgvRow.Cells[(int)GridIndex.input].Value); 
                                }
                            }

                        }
                    }
                }
                // An index of 0 means no subtotal row was recorded, so nothing is written back.
                if (LineCnt != 0)
                {
                    dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.estimatePrice].Value = price.ToString("#,0");
                    dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.input].Value = price2.ToString("#,0");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ブロック計の行設定
        private void CalcBlockTotalLoop()
        {
            try
            {
                // price and price2 are running sums for the current group and are reset at each
                // subtotal row; price1 and price3 are never reset, so every block total row gets
                // the sum of all detail rows above it. Example: details 100 and 200, then a
                // subtotal gives 300; detail 50, then a subtotal gives 50; a block total then
                // gives 350.
                double price = 0;
                double price2 = 0;
                double price1 = 0;
                double price3 = 0;
                foreach (DataGridViewRow dgvRow in dgvAllDisplay.Rows)
                {
                    switch (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.rowType].Value))
                    {
                        case (int)RowItemIndex.subTotal:
                            dgvRow.Cells[(int)GridIndex.estimatePrice].Value = price.ToString("#,0");
                            dgvRow.Cells[(int)GridIndex.input].Value = price2.ToString("#,0");
                            // When the subtotal belongs to the Miscellaneous group, the common
                            // temporary total is refreshed after the subtotal is written.
                            if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.groupCount].Value) == AccountTitleGroup.Miscellaneous)
                            {
                                SetCommontemprartTotal();
                            }
                            price = 0;
                            price2 = 0;
                            break;
                        case (int)RowItemIndex.blockTotal:
                            dgvRow.Cells[(int)GridIndex.estimatePrice].Value = price1.ToString("#,0");
                            dgvRow.Cells[(int)GridIndex.input].Value = price3.ToString("#,0");
                            break;
                        case (int)RowItemIndex.detailBlank:
                            // 未設定の行は除く
                            if(CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.rowType].Value)
                                || CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.titleFlg].Value)
                                || CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.chgFlg].Value))
                            {
                                // continue here skips to the next grid row, not only out of the
                                // switch.
                                continue;
                            }
                            // 明細行
                            if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.rowType].Value) != (int)RowItemIndex.detailBlank
                                || CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.titleFlg].Value) != 0
                                || CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.chgFlg].Value) != 0)
                            {
                                // Only plain detail rows remain after this check: rowType is
                                // detailBlank and both flags are 0.
                                continue;
                            }

                            double tmp = 0;
                            if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.estimatePrice].Value)) 
                            {
                                tmp = CommonMotions.cnvDouble(dgvRow.Cells[(int)GridIndex.estimatePrice].Value); 
                            }
                            double tmp2 = 0;
                            if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.input].Value))
                            {
                                tmp2 = CommonMotions.cnvDouble(dgvRow.Cells[(int)GridIndex.input].Value); 
                            }
                    
                            // Each detail amount feeds both the group sums and the block sums at
                            // once.
                            price = price + tmp;
                            price2 = price2 + tmp2;
                            price1 = price1 + tmp;
                            price3 = price3 + tmp2;
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ブロック計の行設定
        private void CalcBlockTotal(int BlockNo)
        {
            try
            {
                int LineCnt = 0;
                double price = 0;
                double price2 = 0;

                // Scans from the top for the first block total row of BlockNo, adding every
                // subtotal row above it except Miscellaneous subtotals.
                foreach (DataGridViewRow dgvRow in dgvAllDisplay.Rows)
                {
                    // ブロック計
                    if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.groupCount].Value) == BlockNo
                        && CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.rowType].Value) == (int)RowItemIndex.blockTotal) 
                    {
                        LineCnt = dgvRow.Index;
                        break;
                    }
                    // グループ計
                    if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.rowType].Value) == (int)RowItemIndex.subTotal
                        && CommonMotions.cnvInt(dgvRow.Cells[(int)GridIndex.groupCount].Value) != AccountTitleGroup.Miscellaneous)
                    {
                        if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.estimatePrice].Value))
                        {
                            price = price + CommonMotions.cnvDouble(dgvRow.Cells[(int)GridIndex.estimatePrice].Value); 
                        }
                        if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)GridIndex.input].Value))
                        {
                            price2 = price2 + CommonMotions.cnvDouble(dgvRow.Cells[(int)GridIndex.input].Value); 
                        }
                        
                    }
                }
                // The sums go into the row found by the scan; the loop stops as soon as that row
                // is reached.
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.estimatePrice].Value = price.ToString("#,0");
                dgvAllDisplay.Rows[LineCnt].Cells[(int)GridIndex.input].Value = price2.ToString("#,0");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 既存データの更新
        private bool ExistEstimateData()
        {
            IOEstimateBudgetDetail sqlClsEstimateBudgetDetail = new IOEstimateBudgetDetail();
            try
            {
                StringBuilder sbWhere = new StringBuilder();

                // Saved detail is read for the whole construction, ordered by group and then line,
                // so rows come back in display order.
                sbWhere.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                sbWhere.Append(" ORDER BY GROUPCOUNT, LINECOUNT");         // 表示順

                List<EstimateBudgetDetail> estimateBudgetDetail = new List<EstimateBudgetDetail>();
                // A failed select returns false, while an empty result returns true and leaves the
                // freshly built grid as it is.
                if (!sqlClsEstimateBudgetDetail.SelectAction(sbWhere.ToString(), ref estimateBudgetDetail, true))
                {
                    return false;
                }
                if (estimateBudgetDetail.Count == 0)
                {
                    return true;
                }

                // 施工日数
                m_ConstructionTimes = CommonMotions.cnvDouble(m_dispLabelControl[(int)DispControl.consTime].Text);
                // m_ConstructionTimes is taken from the text DispHeader put into the
                // construction-time box, and is set before the saved rows are restored.
                RestoreDspData(estimateBudgetDetail);


                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
            finally
            {
                sqlClsEstimateBudgetDetail.close();
                sqlClsEstimateBudgetDetail = null;
            }
        }

        // 見積予算書データ取得
        private Boolean GetEstimateData()
        {
            // The grid is always rebuilt from empty. The public-works branch adds the public block
            // total, the public common temporary section and its totals, and the site and general
            // management lines with their block totals. Other constructions get only the plain
            // common temporary section.
            try
            {
                // クリアしてから、データを取得する。
                dgvAllDisplay.Rows.Clear();


                // 外注工事（仮設、仮処理・・）
                GetEstimateDataOutSource();

                // 自社工事(足場、共通仮設以外、外注の中のその他)
                GetEstimateDataMyConstruction();

                // 公共工事か
                if (m_PublicConstruction == true) { CreateBlockTotal((int)AccountTitleBlock.ConstructionPublic); }

                // 公共工事は、共通仮設計。
                if (m_PublicConstruction == true)
                {
                    // 公共工事の場合
                    SetPublicCommonTemporary();
                }
                else 
                {
                    // 公共工事以外の場合
                    SetCommonTemporary();
                }

                // 公共工事の場合は、工場、準備費 合計
                if (m_PublicConstruction == true) { CreateBlockTotal((int)AccountTitleBlock.ConstructionPublicTotal); }

                // 公共工事の場合は、工場・・を作る。
                if (m_PublicConstruction == true)
                {
                    // 現場管理費
                    CreateFieldManageLine();
                    // 現場管理費（補助対象外）
                    CreateFieldManagePileUpLine();
                    // 合計
                    CreateBlockTotal((int)AccountTitleBlock.ConstructionPublicSubTotal);
                    // 一般管理費
                    CreateUsualManageLine();
                    // 合計
                    CreateBlockTotal((int)AccountTitleBlock.MiscellaneousTotal);
                }
                // 購入品（外注購入品）
                SetEstimatePurchasePrice();

                // 経費
                GetEstimateDataExpenss();

                // その他
                GetEstimateDataDispose();

                // 端数
                GetEstimateDataFraction();

                // 総合計
                CreateBlockTotal((int)AccountTitleBlock.MainTotal);

                // 空白行設定
                SetBlankRow();
                // true is returned once every section has run; CreateBlockTotal and SetBlankRow
                // report problems by logging rather than throwing.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
        }

        // 見積予算書データ取得（外注）
        private void GetEstimateDataOutSource()
        {
            // Builds the outsourced-work group: one grid row per company, then a group total row.
            IOEstimateDataDetail sqlClsEstimateDataDetail = new IOEstimateDataDetail();
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                // Column positions read below are: 0 company name (a placeholder when no
                // subcontractor matches), 2 summed line total, 3 company code, 4 component code, 5
                // item code, 6 item name.
                sqlQuery.Append("SELECT");
                sqlQuery.Append(" ifnull(B.COMPANYNAME,'不\u3000明'),");
                sqlQuery.Append(" C.COMPONENTNAME,");
                sqlQuery.Append(" SUM(A.LINETOTAL),");
                sqlQuery.Append(" A.COMPANYCODE,");
                sqlQuery.Append(" A.COMPONENTCODE,");
                sqlQuery.Append(" D.ITEMCODE,");
                sqlQuery.Append(" D.ITEMNAME");
                sqlQuery.Append(" FROM ESTIMATEDATADETAIL A");
                sqlQuery.Append(" LEFT JOIN SUBCONTRACTORMASTER B ON A.COMPANYCODE = B.COMPANYCODE");
                sqlQuery.Append(" LEFT JOIN  COMPONENTMASTER C ON A.COMPONENTCODE = C.COMPONENTCODE");
                sqlQuery.Append(" LEFT JOIN  CONSTRUCTIONITEMMASTER D ON A.ITEMCODE = D.ITEMCODE");
                sqlQuery.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                // The public common temporary component, own-expense rows and the fraction company
                // are left out, so they are not counted in this group.
                sqlQuery.AppendFormat(" And A.COMPONENTCODE != {0}", m_CommonCosts.CommonTemporyPublic);   // 公共工事共通仮設が明細に存在した場合は除く。
                sqlQuery.Append(" And A.MYEXPENSESFLG = 0");
                sqlQuery.AppendFormat(" And A.COMPANYCODE != {0}", CommonDefine.s_AmountMoney[(int)CommonDefine.SeparationValue.SplitCategory].Key);      // 端数は除く
                sqlQuery.AppendFormat(" And ((A.DataType = {0} And  A.InputFlg = {1})", (int)CommonDefine.DataType.ESTIMATE_DATA_ITEM, (int)CommonDefine.InputFlg.MANUAL);      
                                    // その他も現行は含めてあげている。
                sqlQuery.AppendFormat(" Or (A.DataType = {0} And A.LineTotal != 0))", (int)CommonDefine.DataType.ESTIMATE_DATA_OTHER);      
                // A detail must have an item name or a spec name, a non-zero unit count and a
                // non-zero line total to count.
                sqlQuery.Append(" And((CHAR_LENGTH(A.ItemName) > 0 And A.Unitcount != 0 And A.LineTotal != 0)");
                sqlQuery.Append(" Or (CHAR_LENGTH(A.SpecName) > 0 And A.Unitcount != 0 And A.LineTotal != 0))");

                sqlQuery.Append(" GROUP BY B.COMPANYNAME, C.COMPONENTNAME, D.ITEMNAME, A.COMPANYCODE, A.COMPONENTCODE, D.ITEMCODE");
                sqlQuery.Append(" ORDER BY B.COMPANYNAME, C.COMPONENTNAME, D.ITEMNAME");

                ArrayList arylstRec = new ArrayList();
                // When the query fails or returns nothing, no title or total row is added for this
                // group.
                if (!sqlClsEstimateDataDetail.ExecuteReader(sqlQuery.ToString(), ref arylstRec, true))
                {
                    return;
                }
                if (arylstRec.Count == 0)
                {
                    return;
                }

                // The group title row is added only once at least one record exists.
                DispTitle(GroupTitle[AccountTitleGroup.ConstructionWorks], (int)TitleItem.SubTotal);

                // The first record's company code starts the current company, so the first pass
                // through the loop does not flush an empty row.
                int rec_CompanyCode = CommonMotions.cnvInt(((object[])arylstRec[0])[3]);
                double Linetotal = 0;
                
                // 会社計
                double subTotal = 0;
                string firstString = string.Empty;
                string secondString = string.Empty;

                int LineCnt = 1;
                int ComponentCode = 0;
                int ItemCode = 0;

                foreach (object[] data in arylstRec)
                {
                    // A change of company code writes out the previous company. Example: codes 10,
                    // 10, 20 with sums 100, 50, 30 write a row of 150 for company 10 when the
                    // third record arrives.
                    if (rec_CompanyCode != CommonMotions.cnvInt(data[3]))
                    {
                        EstimateBudgetDetail eRec = new EstimateBudgetDetail();

                        eRec.GroupCount = AccountTitleGroup.ConstructionWorks;
                        eRec.ComponentCode = ComponentCode;
                        eRec.ItemCode = ItemCode;
                        eRec.CompanyCode = rec_CompanyCode;
                        // When no name was gathered and the company is the fraction company, the
                        // fixed fraction label is used instead.
                        if (firstString.Length != 0)
                        {
                            eRec.FirstString = firstString;
                        }
                        else if (rec_CompanyCode == CommonDefine.s_AmountMoney[(int)CommonDefine.SeparationValue.ConstructionWorksFraction].Key)
                        {
                            eRec.FirstString = CommonDefine.s_AmountMoney[(int)CommonDefine.SeparationValue.ConstructionWorksFraction].Value;
                        }
                        eRec.SecondString = secondString;
                        eRec.EstimatePrice = subTotal;
                        eRec.NegotiationPrice = subTotal;
                        // Estimate and negotiation prices both start as the company total, and
                        // rows are numbered 1, 2, 3 in the order they are written.
                        DisplayGridData(LineCnt++, eRec);

                        Linetotal = Linetotal + subTotal;
                        subTotal = 0;
                        firstString = string.Empty;
                        secondString = string.Empty;
                        rec_CompanyCode = CommonMotions.cnvInt(data[3]);
                    }
                    // Each summed line total is converted with cnvInt before it is added.
                    subTotal = subTotal + CommonMotions.cnvInt(data[2]);
                    if (!CommonMotions.chkObjectIsNull(data[0])) { firstString = data[0].ToString(); }
                    if (!CommonMotions.chkObjectIsNull(data[6])) 
                    {
                        // Item names for one company are joined with the trimmed link string.
                        // Example: names A, B, C become A, separator, B, separator, C.
                        if (secondString.Length != 0)
                        {
                            secondString = secondString + s_LinkFixString.Trim();                               // リンク文字に使う全角スペースを除く
                        }
                        secondString = secondString + data[6].ToString();
                    }
                    // The component and item codes of a company's last record are the ones kept
                    // for its row.
                    ComponentCode = CommonMotions.cnvInt(data[4]);
                    ItemCode = CommonMotions.cnvInt(data[5]);
                }

                // 残っている場合
                if (subTotal != 0)
                {
                    // The last company is written only when its total is non-zero; in the earlier
                    // example, company 20 gets its row of 30 here and Linetotal ends at 180.
                    EstimateBudgetDetail eRec = new EstimateBudgetDetail();
                    eRec.GroupCount = AccountTitleGroup.ConstructionWorks;
                    eRec.ComponentCode = ComponentCode;
                    eRec.CompanyCode = rec_CompanyCode;
                    if (firstString.Length != 0)
                    {
                        eRec.FirstString = firstString;
                    }
                    else if (rec_CompanyCode == CommonDefine.s_AmountMoney[(int)CommonDefine.SeparationValue.ConstructionWorksFraction].Key)
                    {
                        eRec.FirstString = CommonDefine.s_AmountMoney[(int)CommonDefine.SeparationValue.ConstructionWorksFraction].Value;
                    }
                    eRec.SecondString = secondString;
                    eRec.EstimatePrice = subTotal;
                    eRec.NegotiationPrice = subTotal;
                    DisplayGridData(LineCnt++, eRec);
                    Linetotal = Linetotal + subTotal;
                }

                string totalTitile = GroupTitle[AccountTitleGroup.ConstructionWorks] + s_TotaFixlName;

                // The group total uses Linetotal for both estimate and negotiation, and
                // CreateTotalLine then rescans the group.
                CreateTotalLine(totalTitile, Linetotal, Linetotal, (int)TotalCalc.GROUP, AccountTitleGroup.ConstructionWorks);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The detail accessor is closed in finally, covering the early returns above.
                sqlClsEstimateDataDetail.close();
                sqlClsEstimateDataDetail = null;
            }
        }
    }
}
