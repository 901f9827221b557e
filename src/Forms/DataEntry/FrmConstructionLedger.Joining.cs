/*
 * Builds the opening ledger grid by stacking the figures of each sub-project in m_JoiningCodeList
 * onto a freshly initialised dgvAllDisplay. JoiningLedgerData drives the run: it resets the screen
 * and spreads the common expense over the current month. It then opens five database accessors in
 * transactions and, for each sub-project, picks a source (approved budget or existing ledger)
 * through GetSourceDataPoint before adding work rows, six expense kinds, personnel rows and then
 * SetJoinData_BillingValue. The helpers share the grid, the Outer* accessors and m_CostsRowCount,
 * the table of section start rows; SetCostsRowCount must refresh it after any insertion because
 * later helpers find their rows through it. A failing step rolls the transactions back, and
 * JoinDBClose then commits and closes them on every exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ProcessManagement;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms;
using ProcessManagement.Forms.CustomControls;

using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmConstructionLedger : Form
    {
        /// <summary>
        /// 与えられている情報を元に施工出来高を積み上げて着工時点の帳簿を生成する
        /// </summary>
        /// <returns>成功：true, 失敗：false</returns>
        private bool JoiningLedgerData()
        {
            // Every exit from the try, including the early returns before JoinDBOpen, passes
            // through the finally block, so JoinDBClose always runs; an exception anywhere in the
            // steps is logged and turns into false.
            try
            {
                // The three resets come first so each run starts from the form's initial settings
                // and an empty display rather than the figures of an earlier join.
                InitSettingLoad();
                SetDisplayObject();
                this.ClearDisplay();

                // 基本情報
                if (!GetBaseInfoData())
                { return false; }
                // ヘッダ情報の作成
                if (!DispHeader())
                { return false; }

                // The grid is emptied after the header is built and before InitDispData, so the
                // initial rows and the section starts in m_CostsRowCount are laid down on an empty
                // grid that the join steps then add to.
                dgvAllDisplay.Rows.Clear();

                // 表示データに初期情報セット
                if (!InitDispData())
                { return false; }

                // 共通経費の積み上げ
                if (!SetJoinData_Expeness())
                { return false; }

                // DBを開いてトランザクションの開始にする
                JoinDBOpen();

                // 各工程のデータを積み上げていく
                for (int i = 0; i < m_JoiningCodeList.Count; i++)
                {
                    // 工程のデータの取得元を決める
                    int NowDataSource = GetSourceDataPoint(m_JoiningCodeList[i]);
                    // A source of 0 is what GetSourceDataPoint leaves in iRtn when the approval
                    // status is not 2, so unapproved sub-projects are skipped just like ones with
                    // no approval row and add nothing to the grid.
                    if (NowDataSource == 0)
                    {
                        // Skipping moves on to the next code without touching the open
                        // transactions.
                        continue;
                    }

                    // 施工実績の積み上げ
                    if (!SetJoinConstruction(m_JoiningCodeList[i], NowDataSource))
                    {
                        // Each of the four steps for a sub-project rolls back all five
                        // transactions before returning false; grid rows already added in this run
                        // stay where they are.
                        this.JoinDBRollBack();
                        return false;
                    }
                    // 経費の積み上げ
                    if (!SetJoinData_OtherExpeness(m_JoiningCodeList[i], NowDataSource))
                    {
                        this.JoinDBRollBack();
                        return false;
                    }
                    // 工数・業者一覧の積み上げ
                    if (!SetJoinData_WorkingValue(m_JoiningCodeList[i], NowDataSource))
                    {
                        this.JoinDBRollBack();
                        return false;
                    }
                    // 出力値の積み込み
                    if (!SetJoinData_BillingValue(m_JoiningCodeList[i], NowDataSource))
                    {
                        // SetJoinData_BillingValue runs last for each sub-project, after its work,
                        // expense and personnel rows are already in the grid.
                        this.JoinDBRollBack();
                        return false;
                    }
                }

                // 結合で受注金額が変わるので、受注金額の変更時と同じく経費行以外の各行を計算し直す（構成率）
                foreach (DataGridViewRow dgvRecord in dgvAllDisplay.Rows)
                {
                    // Common-expense rows are left out because SetJoinData_Expeness already
                    // derived their amounts from the expense rate and total; every other row is
                    // recalculated against the AMOUNT column because joining changed the base of
                    // the composition ratio.
                    if (CommonMotions.cnvInt(dgvRecord.Cells[(int)DATA_TABLE_COLUMN_ID.TYPE_NO].Value) != (int)COST_KINDS.COST_EXPESS)
                    {
                        RowReCalculate(dgvRecord, dgvRecord.Index, (int)DATA_TABLE_COLUMN_ID.AMOUNT);
                    }
                }

                // 収支計算書の作成
                CreateNetIncome(false);
                // The grand totals are rebuilt only after every sub-project has been added and
                // every row recalculated; both summary calls pass false.
                CreateAllTotal(false);

                // Billing amount and current profit are worked out after the income statement and
                // totals above have been rebuilt.
                this.CalculateBillingAmount();
                this.CalculateCurrentProfit();

                return true;
            }
            catch (Exception e)
            {
                // The method name comes from GetMethodName(1); the exception itself is not passed
                // on, the caller only sees false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
            finally
            {
                // DBのトランザクションを閉じる
                JoinDBClose();
            }
        }

        /// <summary>
        /// 工程のデータを参照先を取得する
        /// </summary>
        /// <param name="ConstrCode"></param>
        /// <returns></returns>
        private int GetSourceDataPoint(int ConstrCode)
        {
            // This accessor is separate from the Outer* set, so the lookup runs outside the join
            // transactions; the finally block closes it whether the lookup succeeds or throws.
            IOProcessApproval IoSoruceData = new IOProcessApproval();
            try
            {
                // iRtn stays 0 unless an approved record is found, so a record whose approval
                // status is not 2 gives the same 0 as a record that does not exist.
                int iRtn = 0;
                
                //              ”0”     建設経理　該当データなし
                //              ”1”     実行予算書
                //              ”2”     コスト・収支帳簿

                string strSQL = "SELECT A.CONSTRUCTIONCODE, A.APPROVALSTATUS, B.CONSTRUCTIONCODE";
                // The LEFT JOIN keeps the approval row even when CONSTRUCTIONLEDGER has no row for
                // the same code, so the third column tells whether a ledger already exists.
                strSQL += " FROM PROCESSAPPROVAL A LEFT JOIN CONSTRUCTIONLEDGER B ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE";
                // The key condition is built on the A alias, so it filters the approval table
                // rather than the joined ledger.
                strSQL += IoSoruceData.CreatePrimarykeyString(ConstrCode, 3, CommonDefine.s_Default_OrderNo, 1, "A.");

                ArrayList arAppRec = new ArrayList();
                // Only the first returned row is read; if the read succeeds with no rows,
                // arAppRec[0] throws and the catch returns NODATA.
                if (IoSoruceData.ExecuteReader(strSQL, ref arAppRec, true))
                {
                    // 対象のデータがあった場合
                    object[] oRecord = (object[])arAppRec[0];
                    // Status 2 in the second column is the approved case; the ledger code in the
                    // third column then decides the source: 0 picks the budget, any other value
                    // the existing ledger. Example: approved with no ledger row gives BUDGET.
                    if (CommonMotions.cnvInt(oRecord[1]) == 2)
                    {
                        // 認証済みであれば
                        if (CommonMotions.cnvInt(oRecord[2]) == 0)
                        {
                            // コスト・収支帳簿（台帳）が未施行であれば実行予算書
                            iRtn = (int)ITEMSOURCE_DEFINE.BUDGET;
                        }
                        else
                        {
                            // コスト・収支帳簿（台帳）があれば台帳
                            iRtn = (int)ITEMSOURCE_DEFINE.LEDGER;
                        }
                    }
                }
                else
                {
                    // When ExecuteReader reports failure the source is NODATA.
                    iRtn = (int)ITEMSOURCE_DEFINE.NODATA;
                }

                return iRtn;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return (int)ITEMSOURCE_DEFINE.NODATA;
            }
            finally
            {
                IoSoruceData.close();
                IoSoruceData = null;
            }
        }

        /// <summary>
        /// 共通経費の積み揚げ
        /// </summary>
        /// <returns></returns>
        private bool SetJoinData_Expeness()
        {
            // Runs before JoinDBOpen and touches only the grid: for each common-expense row it
            // works out the row's share of the total expense from its rate, writes this month's
            // part into the matching month column and the full share into the total column.
            try
            {
                DataGridViewEX dgvTargetCtrl = this.dgvAllDisplay;
                // i is the TYPE_NO that marks common-expense rows; the loop stops at the first row
                // from START_EXPENSE that carries another type.
                int i = (int)COST_KINDS.COST_EXPESS;
                // The total expense is read back from the EXPENSE_AMOUNT label text rather than
                // recomputed here.
                double dblExpeness = CommonMotions.cnvInt(m_DspLabelCtrl[(int)CommonDefine.TOTAL_SECTION_DEFINE.EXPENSE_AMOUNT].Text);
                // 初めのレコードの位置
                int k = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_EXPENSE];
                // Both dates are pinned to the first of their month so MonthDiff compares whole
                // months only.
                string strThisMonth = string.Format("{0}/{1}/1", DateTime.Now.Year, DateTime.Now.Month);
                // The first month column's header is written as year 年 month 月; replacing both
                // markers with slashes and appending 1 turns it into a year/month/1 string that
                // cnvDate can parse.
                DateTime dtStartMonth = CommonMotions.cnvDate(CommonMotions.cnvString(dgvTargetCtrl.Columns[(int)COLUMN_DEFINE.SET_EXPENSE_MONTH_START].HeaderCell.Value).Replace("年", "/").Replace("月", "/") + "1");
                DateTime dtThisMonth = CommonMotions.cnvDate(strThisMonth);
                // The target column is the first month column shifted by the month difference;
                // when MonthDiff returns 0 the target is SET_EXPENSE_MONTH_START itself, which
                // selects the first-month branch below.
                int iTargetLine = (int)COLUMN_DEFINE.SET_EXPENSE_MONTH_START + MonthDiff(dtStartMonth, dtThisMonth);
                
                // 共通経費
                for (int l = k; l < dgvTargetCtrl.RowCount; l++)
                {
                    DataGridViewRow dgvRecord = dgvTargetCtrl.Rows[l];

                    // もし最後のレコードだったら脱出
                    if (CommonMotions.cnvInt(dgvRecord.Cells[(int)DATA_TABLE_COLUMN_ID.TYPE_NO].Value) != i)
                    {
                        break;
                    }
                    // 経費計上月に合せて当月の共通経費額を書き込んでいく
                    double dblEditRate = CommonMotions.cnvDouble(dgvRecord.Cells[(int)COLUMN_DEFINE.EX_COMP_RATE_AMOUNT].Value);
                    // For every month after the first, this month's cell receives the row's share
                    // minus this EX_CURR_EXPESS value.
                    double dblEditCurrExpeness = (double)CommonMotions.cnvInt(dgvRecord.Cells[(int)COLUMN_DEFINE.EX_CURR_EXPESS].Value);
                    // Example: a total of 1,000,000 at a rate of 25 gives cnvRound(1,000,000 ×
                    // 0.25) = 250,000 as the row's share.
                    double dblExpenessAmount = CommonMotions.cnvRound(dblExpeness * (dblEditRate / 100));

                    // 初月か？
                    if (iTargetLine == (int)COLUMN_DEFINE.SET_EXPENSE_MONTH_START)
                    {
                        // In the first month the whole share goes into the month cell; the "#,#"
                        // format prints nothing for 0, so a zero share leaves the cell blank.
                        dgvRecord.Cells[iTargetLine].Value = ((int)dblExpenessAmount).ToString("#,#");
                    }
                    else
                    {
                        // Example: a share of 250,000 with EX_CURR_EXPESS at 100,000 writes
                        // 150,000; an EX_CURR_EXPESS larger than the share writes a negative
                        // amount.
                        dgvRecord.Cells[iTargetLine].Value = ((int)(dblExpenessAmount - dblEditCurrExpeness)).ToString("#,#");
                    }

                    // 内履を出す
                    int iTotalIndex = dgvTargetCtrl.ColumnCount - (int)COLUMN_DEFINE.SET_TOTAL_COLUMN;
                    // The total column sits SET_TOTAL_COLUMN columns from the right end and gets
                    // the full share whatever went into the month cell.
                    dgvRecord.Cells[iTotalIndex].Value = ((int)dblExpenessAmount).ToString("#,#");
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }

        /// <summary>
        /// 積み上げ用DBのオープン
        /// </summary>
        private void JoinDBOpen()
        {
            // Each accessor is connected and then put into a transaction, and the Outer* fields
            // stay open for the Set* helpers until JoinDBClose. An exception stops the remaining
            // connects and is only logged, so JoiningLedgerData carries on.
            try
            {
                // New accessors are created on every run, replacing any left in the fields by an
                // earlier join.
                this.OuterBaseDDB = new IOConstructionBaseInfoDetail();
                this.OuterAppDB = new IOProcessApproval();
                this.OuterDetailDB = new IOConstructionLedgerDetail();
                this.OuterExcuteDB = new IOConstructionLedgerExcute();
                this.OuterBudgetDDB = new IOConstructionBudgetDetail();

                this.OuterBaseDDB.connect();
                this.OuterBaseDDB.beginTran();
                this.OuterAppDB.connect();
                this.OuterAppDB.beginTran();
                this.OuterDetailDB.connect();
                this.OuterDetailDB.beginTran();
                this.OuterExcuteDB.connect();
                this.OuterExcuteDB.beginTran();
                this.OuterBudgetDDB.connect();
                this.OuterBudgetDDB.beginTran();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 積み上げ用DBトランザクションのロールバック
        /// </summary>
        private void JoinDBRollBack()
        {
            // All five share one try, so an exception from one rollback skips the ones after it;
            // the error is logged and not passed on.
            try
            {
                this.OuterBaseDDB.rollback();
                this.OuterAppDB.rollback();
                this.OuterDetailDB.rollback();
                this.OuterExcuteDB.rollback();
                this.OuterBudgetDDB.rollback();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 積み上げ用DBのクローズ
        /// </summary>
        private void JoinDBClose()
        {
            // JoiningLedgerData calls this from its finally block, so it runs after success and
            // after a rollback alike; all five commits are issued before any close.
            try
            {
                // An exception in any commit skips the remaining commits and every close, since
                // they share one try.
                this.OuterBaseDDB.commit();
                this.OuterAppDB.commit();
                this.OuterDetailDB.commit();
                this.OuterExcuteDB.commit();
                this.OuterBudgetDDB.commit();

                this.OuterBaseDDB.close();
                this.OuterAppDB.close();
                this.OuterDetailDB.close();
                this.OuterExcuteDB.close();
                this.OuterBudgetDDB.close();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 工程の積み上げ処理
        /// </summary>
        /// <param name="ConstrCode">積み上げる工程</param>
        /// <param name="DataSource">データ元（ENUM）</param>
        /// <returns>成功：true, 失敗：false</returns>
        private bool SetJoinConstruction(int ConstrCode, int DataSource)
        {
            // Inserts a title row for the sub-project directly below the last work row, then its
            // detail rows below the title from the chosen source, and finally refreshes
            // m_CostsRowCount because every section below the work rows has moved down.
            try
            {
                DataGridViewEX dgvTargetCtrl = this.dgvAllDisplay;
                
                // Only the first DETAILSTRING row is used as the title text; with no row the title
                // stays empty.
                string strSQL = "SELECT DETAILSTRING FROM CONSTRUCTIONBASEINFODETAIL";
                strSQL += OuterBaseDDB.CreatePrimarykeyString(ConstrCode, 2);
                System.Collections.ArrayList arRecords = new System.Collections.ArrayList();
                // Only the number of rows that come back decides the title text here.
                OuterBaseDDB.ExecuteReader(strSQL, ref arRecords, true);
                string ProcessDetail = string.Empty;
                if (arRecords.Count != 0)
                {
                    object[] objRecord = (object[])arRecords[0];
                    ProcessDetail = CommonMotions.cnvString(objRecord[0]);
                }

                // 施工実績の積み上げ
                int i = (int)COST_KINDS.COST_WORK;
                // iSectionTotal stays 0 and is written as the title row's LINE_COUNT.
                int iSectionTotal = 0;
                // GetGridInsertPosion returns the index of the last work row, so adding 1 places
                // the title right after it. Example: work rows at 5 to 9 give 9 and the title
                // position 10; with no work row found it returns -1 and the position becomes 0.
                int iLineCount = GetGridInsertPosion();
                iLineCount++;

                // データ行を作る
                dgvAllDisplay.CreateNewLine(ref iLineCount);
                // The row is fetched after CreateNewLine, using the position it leaves in
                // iLineCount.
                DataGridViewRow dgvRecordCtrl = dgvTargetCtrl.Rows[iLineCount];

                // The title row is a saved line (cells 16 to 18 at 0) with a join title flag of 1.
                // This marks it as the heading above the detail rows of the merged sub-project.
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.ADD_COLUMN].Value = "*";
                
                // Giving the title the work kind as TYPE_NO keeps it inside the work section for
                // scans that walk rows by type, such as GetGridInsertPosion on the next
                // sub-project.
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.TYPE_NO].Value = i;
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CONTENTS].Value = ProcessDetail;
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.OUTPUT].Value = "1";
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.LINE_COUNT].Value = iSectionTotal;
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PROCESS_PK_VALUE].Value = ConstrCode;
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.JOIN_TITLE_FLG].Value = 1;
                // The three price cells start at "0", as on every row this file creates.
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE].Value = "0";
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE_ESTIMATE].Value = "0";
                dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE_AMOUNT].Value = "0";

                // With a source other than BUDGET or LEDGER only the title row is added.
                if (DataSource == (int)ITEMSOURCE_DEFINE.BUDGET)
                {
                    // 実行予算
                    if (!SetJoinBudget(ConstrCode, ref iLineCount))
                    {
                        return false;
                    }
                }
                else if (DataSource == (int)ITEMSOURCE_DEFINE.LEDGER)
                {
                    // 台帳
                    if (!SetJoinLedger(ConstrCode, ref iLineCount))
                    {
                        return false;
                    }
                }

                // 集計部のセット
                this.SetCostsRowCount();

                return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }

        /// <summary>
        /// 施工実績の挿入ポジションの取得
        /// </summary>
        /// <returns></returns>
        private int GetGridInsertPosion()
        {
            // Besides finding the position, the scan rewrites each work row's GL_TOT_RATIO from
            // its AMOUNT, so the existing work rows carry a ratio against the current base before
            // new rows are added.
            try
            {
                DataGridViewEX dgvTargetCtrl = this.dgvAllDisplay;
                int iStart = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_WORK];
                int iTypeNo = (int)COST_KINDS.COST_WORK;

                // -1 is returned when the row at START_WORK is not a work row or START_WORK is at
                // or past the end of the grid.
                int iSectionTotal = -1;
                for (int i = iStart; i < dgvTargetCtrl.RowCount; i++)
                {
                    DataGridViewRow dgvRecordCtrl = dgvTargetCtrl.Rows[i];
                    if (CommonMotions.cnvInt(dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.TYPE_NO].Value) != iTypeNo)
                    {
                        break;
                    }
                    double dblAmount = CommonMotions.cnvDouble(dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT].Value);
                    dgvRecordCtrl.Cells[(int)COLUMN_DEFINE.GL_TOT_RATIO].Value = CalculattionPercent(dblAmount).ToString("0.00");
                    // iSectionTotal ends as the index of the last consecutive work row counted
                    // from START_WORK.
                    iSectionTotal = i;
                }

                return iSectionTotal;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                // The catch also returns -1, which SetJoinConstruction turns into position 0.
                return (-1);
            }
        }

        /// <summary>
        /// 工程の積み上げ処理(実行予算)
        /// </summary>
        /// <param name="ConstrCode">積み上げる工程</param>
        /// <param name="TargetLine">指定の行</param>
        /// <returns>成功：true, 失敗：false</returns>
        private bool SetJoinBudget(int ConstrCode, ref int TargetLine)
        {
            // Adds one grid row per work budget line of the sub-project below TargetLine; each row
            // advances TargetLine by one, so it ends one past the last row added.
            try
            {

                DataGridViewEX dgvTargetCtrl = this.dgvAllDisplay;
                List<ConstructionBudgetDetail> BudgetDetail = new List<ConstructionBudgetDetail>();

                // The three work groups of the budget are read together and ordered by group, then
                // line, so the rows appear in budget order.
                string strSQLWhere = OuterBudgetDDB.CreatePrimarykeyString(ConstrCode, 0, 0);
                strSQLWhere += string.Format(" AND (GROUPCOUNT = {0}", (int)BUDGET_GROUP_NO.WORK_1);
                strSQLWhere += string.Format(" OR GROUPCOUNT = {0}", (int)BUDGET_GROUP_NO.WORK_2);
                strSQLWhere += string.Format(" OR GROUPCOUNT = {0})", (int)BUDGET_GROUP_NO.WORK_3);
                strSQLWhere += " ORDER BY GroupCount ASC, LineCount ASC";

                // データの取得
                if (OuterBudgetDDB.SelectAction(strSQLWhere, ref BudgetDetail, true) == false)
                {
                    // A failed read fails the whole join; an empty result is not a failure and
                    // adds no rows.
                    return false;
                }

                // データが１件もなければここで抜ける
                if (BudgetDetail.Count == 0)
                {
                    return true;
                }


                // BlckDataNo numbers the new rows from 1, giving user line numbers DispBlckNo-1,
                // DispBlckNo-2 and so on in display order.
                int DispBlckNo = (int)DISPLAY_BLOCK_NO.CONSTRUCTION;
                int BlckDataNo = 0;
                int iSectionTotal = 0;

                // iMaxRank continues DETAIL_LINE_COUNT after the highest value among rows whose
                // TYPE_NO equals the construction block number. Example: a highest rank of 7 gives
                // the new rows 8, 9, 10. If no row has that TYPE_NO, Max on the empty sequence
                // throws and the catch returns false.
                int iMaxRank = dgvTargetCtrl.Rows.Cast<DataGridViewRow>()
                               .Where(x => CommonMotions.cnvInt(x.Cells[(int)DATA_TABLE_COLUMN_ID.TYPE_NO].Value) == (int)DISPLAY_BLOCK_NO.CONSTRUCTION)
                               .Max(x => CommonMotions.cnvInt(x.Cells[(int)DATA_TABLE_COLUMN_ID.DETAIL_LINE_COUNT].Value)) + 1;

                // The first detail row goes directly below the title row at TargetLine.
                TargetLine++;

                foreach (ConstructionBudgetDetail BudgetRecord in BudgetDetail)
                {
                    dgvAllDisplay.CreateNewLine(ref TargetLine);

                    DataGridViewRow dgvRecordCtrl = dgvTargetCtrl.Rows[TargetLine];

                    // データ行を作る

                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.USER_LINE_COUNT].Value = string.Format("{0}-{1}", DispBlckNo, ++BlckDataNo);
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.ADD_COLUMN].Value = "*";
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.TYPE_NO].Value = DispBlckNo;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.BUD1].Value = BudgetRecord.FirstString;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.BUD2].Value = BudgetRecord.SecondString;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CT_TY].Value = BudgetRecord.CompanyType;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CT_NO].Value = BudgetRecord.CompanyCode;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CT_NAME].Value = BudgetRecord.CompanyName;
                    // Amounts use "#,0" so that zero still shows as 0.
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT_ESTIMATE].Value = BudgetRecord.EstimatePrice.ToString("#,0");
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT].Value = BudgetRecord.ExecutionAmount.ToString("#,0");
                    // This ratio is a first value; the final pass in JoiningLedgerData calls
                    // RowReCalculate on the row again after all sub-projects are in.
                    dgvRecordCtrl.Cells[(int)COLUMN_DEFINE.GL_TOT_RATIO].Value = CalculattionPercent(BudgetRecord.ExecutionAmount).ToString("0.00");
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PROCESS_PK_VALUE].Value = ConstrCode;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.OUTPUT].Value = "1";
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.LINE_COUNT].Value = iSectionTotal;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PURCHASE_FLG].Value = 0;
                    // Post-increment hands each row the next rank.
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.DETAIL_LINE_COUNT].Value = iMaxRank++;
                    int IndexNotEndTotal = dgvTargetCtrl.ColumnCount - (int)COLUMN_DEFINE.SET_TOTAL_COLUMN;
                    // Nothing has been paid from a budget line, so the total column gets "0" and
                    // the balance column, SET_BALANCE_COLUMN from the right, carries the full
                    // execution amount.
                    dgvRecordCtrl.Cells[IndexNotEndTotal].Value = "0";
                    int IndexEndTotal = dgvTargetCtrl.ColumnCount - (int)COLUMN_DEFINE.SET_BALANCE_COLUMN;
                    dgvRecordCtrl.Cells[IndexEndTotal].Value = BudgetRecord.ExecutionAmount.ToString("#,0");
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE].Value = "0";
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE_ESTIMATE].Value = "0";
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE_AMOUNT].Value = "0";

                    // Advancing here makes the next CreateNewLine add below the row just filled.
                    TargetLine++;
                }

                return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }

        /// <summary>
        /// 工程の積み上げ処理(台帳)
        /// </summary>
        /// <param name="ConstrCode">積み上げる工程</param>
        /// <param name="TargetLine">指定の行</param>
        /// <returns>成功：true, 失敗：false</returns>
        private bool SetJoinLedger(int ConstrCode, ref int TargetLine)
        {
            // Copies the sub-project's own ledger work rows into the grid below TargetLine,
            // carrying over their flags, ranks and monthly payments, and works out each row's paid
            // total and balance.
            try
            {
                DataGridViewEX dgvTargetCtrl = this.dgvAllDisplay;
                List<ConstructionLedgerDetail> Details = new List<ConstructionLedgerDetail>();

                string strSQLWhere = OuterDetailDB.CreatePrimarykeyString(ConstrCode, 0, 0);
                strSQLWhere += string.Format(" AND GROUPCOUNT = {0}", (int)COST_KINDS.COST_WORK);
                strSQLWhere += " ORDER BY GroupCount ASC, LineCount ASC";

                // データの取得
                if (OuterDetailDB.SelectAction(strSQLWhere, ref Details, true) == false)
                {
                    return false;
                }

                // データが１件もなければここで抜ける
                if (Details.Count == 0)
                {
                    return true;
                }

                // The column count is taken once; the total, balance and payment columns are
                // addressed as offsets from the right end of this count.
                int iColAmount = dgvTargetCtrl.ColumnCount;

                TargetLine++;
                foreach (ConstructionLedgerDetail Record in Details)
                {
                    dgvAllDisplay.CreateNewLine(ref TargetLine);

                    // Only rows whose FixDataFlg is ON get the "*" mark in the add column; the
                    // others keep that cell as CreateNewLine left it.
                    DataGridViewRow dgvRecordCtrl = dgvTargetCtrl.Rows[TargetLine];

                    //  追加or固定
                    if (Record.FixDataFlg == (int)FIXDATA_VALUE.ON)
                    {
                        //  固定かつ…
                        dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.ADD_COLUMN].Value = "*"; 
                    }

                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.OUTPUT].Value = 1;
                    // TYPE_NO comes from the stored group, which the query limited to the work
                    // kind.
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.TYPE_NO].Value = Record.GroupCount;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CONSTRUCTION_NO].Value = Record.ComponentCode;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.BUD1].Value = Record.FirstString;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.BUD2].Value = Record.SecondString;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CT_TY].Value = Record.CompanyType;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CT_NO].Value = Record.CompanyCode;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CT_NAME].Value = Record.CompanyName;
                    // The estimate uses "#,#", so a zero estimate shows as an empty cell, unlike
                    // the "#,0" amounts.
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT_ESTIMATE].Value = Record.EstimatePrice.ToString("#,#");
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT].Value = Record.ExecutionAmount.ToString("#,0");
                    dgvRecordCtrl.Cells[(int)COLUMN_DEFINE.GL_TOT_RATIO].Value = CalculattionPercent(Record.ExecutionAmount).ToString("0.00");
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.SALARY_FLG].Value = Record.SalaryFlg;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.SALARY_DAYS].Value = Record.SalaryDays;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.OPERATING_FLG].Value = Record.OperatingFlg;
                    // PROCESS_PK_VALUE takes the stored SourceCode rather than ConstrCode, and
                    // JOIN_TITLE_FLG is copied as stored.
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PROCESS_PK_VALUE].Value = Record.SourceCode;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.JOIN_TITLE_FLG].Value = Record.JoinTitleFlg;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PURCHASE_FLG].Value = Record.PurchaseOrderFlg;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.DETAIL_LINE_COUNT].Value = Record.DetailCount;
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE].Value = "0";
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE_ESTIMATE].Value = "0";
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.PRICE_AMOUNT].Value = "0";
                    // 支出行の編集
                    double dblTotal = 0;
                    // Payments are keyed by the sub-project code plus the group and line of this
                    // detail row, and come back in column order.
                    strSQLWhere = OuterExcuteDB.CreatePrimarykeyString(ConstrCode, Record.GroupCount, Record.LineCount, 0);
                    strSQLWhere += " ORDER BY ColumnCount";
                    //日付支払情報取得
                    List<ConstructionLedgerExcute> PaymentList = new List<ConstructionLedgerExcute>(); //1レコード支払いリスト
                    OuterExcuteDB.SelectAction(strSQLWhere, ref PaymentList, true);
                    foreach (ConstructionLedgerExcute PaymentRecord in PaymentList)
                    {
                        string strYYMMHeader = YearMonthFormat(PaymentRecord.TargetMonth.Year, PaymentRecord.TargetMonth.Month);
                        for (int iCol = (int)COLUMN_DEFINE.SET_EXPENSE_MONTH_START; iCol < dgvTargetCtrl.ColumnCount; iCol++)
                        {
                            // Each payment goes to the first month column whose header equals
                            // YearMonthFormat of its target month; a payment whose month has no
                            // column is neither shown nor counted in the total.
                            if (strYYMMHeader.Equals(dgvTargetCtrl.Columns[iCol].HeaderText))
                            {
                                // The month cell is set directly, as this row was just created.
                                dgvRecordCtrl.Cells[iCol].Value = PaymentRecord.PaymentAmount.ToString("#,0");
                                dblTotal += PaymentRecord.PaymentAmount;
                                break;
                            }
                        }
                    }
                    // Example: execution 500,000 with payments of 120,000 and 80,000 gives a total
                    // of 200,000 and a balance of 300,000.
                    dgvRecordCtrl.Cells[iColAmount - (int)COLUMN_DEFINE.SET_TOTAL_COLUMN].Value = dblTotal.ToString("#,0");
                    int iBalance = 0;
                    // The cast to int drops any fraction from the balance.
                    iBalance = (int)(Record.ExecutionAmount - dblTotal);
                    dgvRecordCtrl.Cells[iColAmount - (int)COLUMN_DEFINE.SET_BALANCE_COLUMN].Value = iBalance.ToString("#,0");
                    dgvRecordCtrl.Cells[iColAmount - (int)COLUMN_DEFINE.SET_PAYMENT_COLUMN].Value = Record.PaymentBurden.ToString("#,0");
                    
                    TargetLine++;
                }

                return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }

        /// <summary>
        /// 工程の積み上げ処理(経費)
        /// 材料単価データ通り
        /// </summary>
        /// <param name="ConstrCode"></param>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool SetJoinData_OtherExpeness(int ConstrCode, int DataSource)
        {
            // The six kinds are added in a fixed order, COST_MATERIAL, COST_LOST, COST_MACHIN and
            // COST_SONOTA_1 to 3, and the first failure stops the rest with false.
            try
            {
                // 材料の積み上げ
                if (!this.SetJoinData_ConstructionBudget((int)COST_KINDS.COST_MATERIAL, ConstrCode, DataSource))
                {
                    return false;
                }

                // 産廃の積み上げ
                if (!this.SetJoinData_ConstructionBudget((int)COST_KINDS.COST_LOST, ConstrCode, DataSource))
                {
                    return false;
                }

                // 機械の積み上げ
                if (!this.SetJoinData_ConstructionBudget((int)COST_KINDS.COST_MACHIN, ConstrCode, DataSource))
                {
                    return false;
                }

                // 他経費①の積み上げ
                if (!this.SetJoinData_ConstructionBudget((int)COST_KINDS.COST_SONOTA_1, ConstrCode, DataSource))
                {
                    return false;
                }

                // 他経費②の積み上げ
                if (!this.SetJoinData_ConstructionBudget((int)COST_KINDS.COST_SONOTA_2, ConstrCode, DataSource))
                {
                    return false;
                }

                // 他経費③の積み上げ
                if (!this.SetJoinData_ConstructionBudget((int)COST_KINDS.COST_SONOTA_3, ConstrCode, DataSource))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }

        /// <summary>
        /// 他経費の積み上げ処理
        /// </summary>
        /// <param name="GroupNo"></param>
        /// <param name="ConstrCode">積み上げる工程</param>
        /// <param name="DataSource">データ元（台帳か実行予算書か）</param>
        /// <returns></returns>
        private bool SetJoinData_ConstructionBudget(int GroupNo, int ConstrCode, int DataSource)
        {
            // Unlike the work section, each expense kind has one set row in the grid; this adds
            // the sub-project's stored figure for the kind onto that row instead of inserting new
            // rows.
            try
            {
                int iInputGroupNo = GroupNo;
                // The ledger query uses GroupNo as is; the budget query needs the matching
                // BUDGET_GROUP_NO, and a GroupNo outside the six cases keeps its own value.
                if (DataSource == (int)ITEMSOURCE_DEFINE.BUDGET)
                {
                    // 実行予算の場合は実行予算書側のグループ番号に読み替える
                    switch (GroupNo)
                    {
                        case (int)COST_KINDS.COST_MATERIAL: iInputGroupNo = (int)BUDGET_GROUP_NO.MATERIAL;
                            break;
                        case (int)COST_KINDS.COST_MACHIN: iInputGroupNo = (int)BUDGET_GROUP_NO.MACHIN;
                            break;
                        case (int)COST_KINDS.COST_LOST: iInputGroupNo = (int)BUDGET_GROUP_NO.LOST;
                            break;
                        case (int)COST_KINDS.COST_SONOTA_1: iInputGroupNo = (int)BUDGET_GROUP_NO.SONOTA_1;
                            break;
                        case (int)COST_KINDS.COST_SONOTA_2: iInputGroupNo = (int)BUDGET_GROUP_NO.SONOTA_2;
                            break;
                        case (int)COST_KINDS.COST_SONOTA_3: iInputGroupNo = (int)BUDGET_GROUP_NO.SONOTA_3;
                            break;
                    }
                }

                //登録データ取得
                string strSQLWhere = OuterDetailDB.CreatePrimarykeyString(ConstrCode, 0, 0);
                strSQLWhere += string.Format(" AND GROUPCOUNT = {0}", iInputGroupNo);
                strSQLWhere += " ORDER BY LineCount ASC";
                ConstructionLedgerDetail Record = new ConstructionLedgerDetail();
                if (DataSource == (int)ITEMSOURCE_DEFINE.LEDGER)
                {
                    if (OuterDetailDB.SelectAction(strSQLWhere, ref Record, true) == false)
                    {
                        return false;
                    }
                }
                else if (DataSource == (int)ITEMSOURCE_DEFINE.BUDGET)
                {
                    // Only the estimate and execution amounts are taken from the budget; every
                    // other field stays as the new ConstructionLedgerDetail holds it.
                    ConstructionBudgetDetail BudgetRecord = new ConstructionBudgetDetail();
                    if (OuterBudgetDDB.SelectAction(strSQLWhere, ref BudgetRecord, true) == false)
                    {
                        return false;
                    }

                    Record.EstimatePrice = BudgetRecord.EstimatePrice;
                    Record.ExecutionAmount = BudgetRecord.ExecutionAmount;
                }

                //挿入行位置
                int iInputRow = -1;
                // The destination is the kind's start row from m_CostsRowCount, which has to
                // reflect the work rows SetJoinConstruction just inserted for this sub-project.
                switch (GroupNo)        
                {
                    case (int)COST_KINDS.COST_MATERIAL: iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_MATERIAL];
                        break;
                    case (int)COST_KINDS.COST_MACHIN: iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_MACHIN];
                        break;
                    case (int)COST_KINDS.COST_LOST: iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_LOST];
                        break;
                    case (int)COST_KINDS.COST_SONOTA_1: iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_OHTERS_1];
                        break;
                    case (int)COST_KINDS.COST_SONOTA_2: iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_OHTERS_2];
                        break;
                    case (int)COST_KINDS.COST_SONOTA_3: iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_OHTERS_3];
                        break;

                }
                // 挿入行データに施工出来高データを入れ込んでいく
                DataGridViewEX dgvTargetCtrl = this.dgvAllDisplay;
                // For a GroupNo outside the six kinds iInputRow stays -1 and this indexing throws,
                // ending in the catch with false.
                DataGridViewRow dgvDest = dgvTargetCtrl.Rows[iInputRow];
                
                // The row is tagged with the ledger's own m_ConstructionCode, not the
                // sub-project's, as it carries the sum across sub-projects.
                dgvDest.Cells[(int)DATA_TABLE_COLUMN_ID.PROCESS_PK_VALUE].Value = this.m_ConstructionCode;
                
                // 金額欄の挿入（足す場合があるので直接値入れない）
                int[] iAmount = new int[(int)COLUMN_CONSTANTS.MAXCOL];
                // Example: a row already at 300,000 plus a sub-project amount of 200,000 becomes
                // 500,000; the record amounts are cast to int, dropping fractions.
                iAmount[(int)COLUMN_CONSTANTS.ESTIMATION_AMOUNT] = CommonMotions.cnvInt(dgvDest.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT_ESTIMATE].Value) + (int)Record.EstimatePrice;
                iAmount[(int)COLUMN_CONSTANTS.CALCULATION_AMOUNT] = CommonMotions.cnvInt(dgvDest.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT].Value) + (int)Record.ExecutionAmount;

                dgvDest.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT_ESTIMATE].Value = iAmount[(int)COLUMN_CONSTANTS.ESTIMATION_AMOUNT].ToString("#,0");
                dgvDest.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT].Value = iAmount[(int)COLUMN_CONSTANTS.CALCULATION_AMOUNT].ToString("#,0");
                // The ratio is recomputed from the new combined amount.
                dgvDest.Cells[(int)COLUMN_DEFINE.GL_TOT_RATIO].Value = this.CalculattionPercent(iAmount[(int)COLUMN_CONSTANTS.CALCULATION_AMOUNT]).ToString("0.00");

                // 支出行の編集
                double dblTotal = 0;
                // Payments are read only from the ledger; a budget source adds no monthly amounts.
                if (DataSource == (int)ITEMSOURCE_DEFINE.LEDGER)
                {
                    strSQLWhere = OuterExcuteDB.CreatePrimarykeyString(ConstrCode, Record.GroupCount, Record.LineCount, 0);
                    strSQLWhere += " ORDER BY ColumnCount";
                    //日付支払情報取得
                    List<ConstructionLedgerExcute> PaymentList = new List<ConstructionLedgerExcute>(); //1レコード支払いリスト
                    OuterExcuteDB.SelectAction(strSQLWhere, ref PaymentList, true);
                    foreach (ConstructionLedgerExcute PaymentRecord in PaymentList)
                    {
                        string strYYMMHeader = YearMonthFormat(PaymentRecord.TargetMonth.Year, PaymentRecord.TargetMonth.Month);
                        for (int iCol = (int)COLUMN_DEFINE.SET_EXPENSE_MONTH_START; iCol < dgvTargetCtrl.ColumnCount; iCol++)
                        {
                            if (strYYMMHeader.Equals(dgvTargetCtrl.Columns[iCol].HeaderText))
                            {
                                // 日付列の場合加算
                                int iPayment = CommonMotions.cnvInt(dgvDest.Cells[iCol].Value);
                                // Here the month cell is added to, since earlier sub-projects may
                                // already have paid in the same month. Example: 40,000 in the cell
                                // plus a payment of 10,000 gives 50,000.
                                dgvDest.Cells[iCol].Value = (iPayment + PaymentRecord.PaymentAmount).ToString("#,0");
                                dblTotal += PaymentRecord.PaymentAmount;
                                break;
                            }
                        }
                    }

                }
                int iColAmount = dgvTargetCtrl.ColumnCount;
                // Example: a stored total of 150,000 plus 50,000 paid by this sub-project gives
                // 200,000; with a combined amount of 500,000 the balance becomes 300,000.
                dblTotal += CommonMotions.cnvDouble(dgvDest.Cells[iColAmount - (int)COLUMN_DEFINE.SET_TOTAL_COLUMN].Value);
                dgvDest.Cells[iColAmount - (int)COLUMN_DEFINE.SET_TOTAL_COLUMN].Value = dblTotal.ToString("#,0");
                int iBalance = 0;
                // The total and balance use the combined values in the row, so earlier
                // sub-projects stay counted.
                iBalance = (int)(iAmount[(int)COLUMN_CONSTANTS.CALCULATION_AMOUNT] - dblTotal);
                dgvDest.Cells[iColAmount - (int)COLUMN_DEFINE.SET_BALANCE_COLUMN].Value = iBalance.ToString("#,0");
                // The payment burden cell is replaced by this record's value, not summed.
                dgvDest.Cells[iColAmount - (int)COLUMN_DEFINE.SET_PAYMENT_COLUMN].Value = Record.PaymentBurden.ToString("#,0");

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }

        /// <summary>
        /// 工数の積み上げ処理
        /// </summary>
        /// <param name="ConstrCode"></param>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool SetJoinData_WorkingValue(int ConstrCode, int DataSource)
        {
            try
            {
                // 基本版で期が16未満は給与行（台帳9～11、予算書12～14）が無い（DispDataFromConstructionBudgetと同じ）
                if (ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals && m_ConstructionBaseInfo.ConstructionPeriod < 16)
                {
                    return true;
                }

                // Personnel rows use the MEMBERS block number as the prefix of their user line
                // numbers; CreateTitleRow is called with it on each sub-project's pass.
                int iTitileRow = (int)DISPLAY_BLOCK_NO.MEMBERS;

                this.CreateTitleRow(iTitileRow, s_PersonnelExpensesGroup);

                // iCountNo++ hands 1, 2 and 3 to the employee, non-employee and outsourced groups,
                // which become the second part of their user line numbers.
                int iCountNo = 1;

                // 社員の積み上げ
                if (!SetJoinData_AddWorkingRow(iTitileRow, (int)DISP_BLOCK_RELATE_GROUP.MEMBERS, iCountNo++, ConstrCode, DataSource))
                {
                    return false;
                }
                // 社員外の積み上げ
                if (!SetJoinData_AddWorkingRow(iTitileRow, (int)DISP_BLOCK_RELATE_GROUP.SF, iCountNo++, ConstrCode, DataSource))
                {
                    return false;
                }
                // 外注の積み上げ
                if (!SetJoinData_AddWorkingRow(iTitileRow, (int)DISP_BLOCK_RELATE_GROUP.SOUB, iCountNo++, ConstrCode, DataSource))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }

        /// <summary>
        /// 工数の積み上げ処理を各行にセットしていく
        /// </summary>
        /// <param name="BlockNo"></param>
        /// <param name="GroupNo"></param>
        /// <param name="DataNo"></param>
        /// <param name="ConstrCode"></param>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool SetJoinData_AddWorkingRow(int BlockNo, int GroupNo, int DataNo, int ConstrCode, int DataSource)
        {
            // Each personnel group holds one row per company code: a sub-project whose code
            // already has a row adds onto it, otherwise a new row is inserted at the end of the
            // group; payments from a ledger are then added onto whichever row was chosen.
            try
            {
                int iInputGroupNo = GroupNo;
                // The budget stores these three groups three numbers higher than the ledger, so a
                // group number n is read from the budget as GROUPCOUNT n + 3.
                if (DataSource == (int)ITEMSOURCE_DEFINE.BUDGET)
                {
                    // 実行予算の場合はＤＢに保存されている情報にコストの積み上げ情報がなく、
                    // 但　施工実績・人工で３種類あるのでそこが判別できれば他のコスト資料も重複なくいれられる働きとぶつかるため３を足している
                    switch (GroupNo)
                    {
                        case (int)DISP_BLOCK_RELATE_GROUP.MEMBERS: iInputGroupNo = (int)DISP_BLOCK_RELATE_GROUP.MEMBERS + 3;
                            break;
                        case (int)DISP_BLOCK_RELATE_GROUP.SF: iInputGroupNo = (int)DISP_BLOCK_RELATE_GROUP.SF + 3;
                            break;
                        case (int)DISP_BLOCK_RELATE_GROUP.SOUB: iInputGroupNo = (int)DISP_BLOCK_RELATE_GROUP.SOUB + 3;
                            break;
                    }

                }

                //登録データ取得
                string strSQLWhere = OuterDetailDB.CreatePrimarykeyString(ConstrCode, 0, 0);
                strSQLWhere += string.Format(" AND GROUPCOUNT = {0}", iInputGroupNo);
                strSQLWhere += " ORDER BY LineCount ASC";
                ConstructionLedgerDetail Record = new ConstructionLedgerDetail();
                if (DataSource == (int)ITEMSOURCE_DEFINE.LEDGER)
                {
                    if (OuterDetailDB.SelectAction(strSQLWhere, ref Record, true) == false)
                    {
                        return false;
                    }
                }
                else if (DataSource == (int)ITEMSOURCE_DEFINE.BUDGET)
                {
                    ConstructionBudgetDetail BudgetRecord = new ConstructionBudgetDetail();
                    if (OuterBudgetDDB.SelectAction(strSQLWhere, ref BudgetRecord, true) == false)
                    {
                        return false;
                    }

                    // Budget fields are copied onto a ledger record so the rest of the method
                    // handles both sources alike; payment-related fields stay as the new record
                    // holds them.
                    Record.FirstString = BudgetRecord.FirstString;
                    Record.SecondString = BudgetRecord.SecondString;
                    Record.CompanyType = BudgetRecord.CompanyType;
                    Record.CompanyCode = BudgetRecord.CompanyCode;
                    Record.CompanyName = BudgetRecord.CompanyName;
                    Record.EstimatePrice = BudgetRecord.EstimatePrice;
                    Record.ExecutionAmount = BudgetRecord.ExecutionAmount;
                    Record.AmountConfigRate = BudgetRecord.AmountConfigRate;
                }

                // MakeRecord only carries the company code into SetFirstStringName and brings back
                // the first-column label.
                ConstructionBudgetDetail MakeRecord = new ConstructionBudgetDetail();

                //挿入行位置
                int iInputRow = -1;
                // Each case sets the group's start row and replaces FirstString with the name
                // SetFirstStringName gives for the code; SecondString is cleared when
                // CheckLeaderOrUser returns false.
                switch (GroupNo)
                {
                    case (int)DISP_BLOCK_RELATE_GROUP.MEMBERS:
                        iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_MEMBERS];
                        GroupNo = (int)DISP_BLOCK_RELATE_GROUP.MEMBERS;
                        MakeRecord.CompanyCode = Record.CompanyCode;
                        this.SetFirstStringName(GroupNo, ref MakeRecord);
                        Record.FirstString = MakeRecord.FirstString;
                        if (CheckLeaderOrUser() == false)
                        {
                            Record.SecondString = string.Empty;
                        }
                        break;
                    case (int)DISP_BLOCK_RELATE_GROUP.SF:
                        iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_SF];
                        GroupNo = (int)DISP_BLOCK_RELATE_GROUP.SF;
                        MakeRecord.CompanyCode = Record.CompanyCode;
                        this.SetFirstStringName(GroupNo, ref MakeRecord);
                        Record.FirstString = MakeRecord.FirstString;
                        if (CheckLeaderOrUser() == false)
                        {
                            Record.SecondString = string.Empty;
                        }
                        break;
                    case (int)DISP_BLOCK_RELATE_GROUP.SOUB:
                        iInputRow = m_CostsRowCount[(int)GET_ROW_COUNT_SEC.START_SOUB];
                        GroupNo = (int)DISP_BLOCK_RELATE_GROUP.SOUB;
                        MakeRecord.CompanyCode = Record.CompanyCode;
                        this.SetFirstStringName(GroupNo, ref MakeRecord);
                        Record.FirstString = MakeRecord.FirstString;
                        if (CheckLeaderOrUser() == false)
                        {
                            Record.SecondString = string.Empty;
                        }
                        break;
                    default:
                        // Any other group becomes NOTRELATE with iInputRow still -1;
                        // SetJoinData_WorkingValue only passes the three groups above.
                        GroupNo = (int)DISP_BLOCK_RELATE_GROUP.NOTRELATE;
                        break;
                }

                // すでに入力された数値を変数に読み込む
                bool ExistFlg = false;
                DataGridViewEX dgvTargetCtrl = this.dgvAllDisplay;
                int iRow;
                // iInputRow moves with iRow, so on a match it points at the matching row and
                // otherwise at the first row after the group. Example: a group in rows 20 to 22
                // with no match leaves iInputRow at 23.
                for (iRow = iInputRow; iRow < dgvTargetCtrl.RowCount; iRow++)
                {
                    DataGridViewRow dgvRecordCtrl = dgvTargetCtrl.Rows[iRow];
                    if (CommonMotions.cnvInt(dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.TYPE_NO].Value) != GroupNo)
                    {
                        break;
                    }
                    // Rows match on company code alone, so the same company from different
                    // sub-projects shares one row.
                    if (CommonMotions.cnvInt(dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.CT_NO].Value) == Record.CompanyCode)
                    {
                        // すでに組み込んでいる工数がある場合フラグを立てる
                        ExistFlg = true;
                        break;
                    }
                    
                    iInputRow++;
                }

                // New personnel rows get LINE_COUNT 1.
                int iLineCount = 1;
                if (ExistFlg)
                {
                    DataGridViewRow dgvRecordCtrl = dgvTargetCtrl.Rows[iInputRow];
                    // A matched row only has its estimate and amount increased; its ratio is
                    // refreshed by the RowReCalculate pass in JoiningLedgerData.
                    int iAmount = CommonMotions.cnvInt(dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT_ESTIMATE].Value) + (int)Record.EstimatePrice;
                    int iAmount2 = CommonMotions.cnvInt(dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT].Value) + (int)Record.ExecutionAmount;

                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT_ESTIMATE].Value = iAmount.ToString("#,0");
                    dgvRecordCtrl.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT].Value = iAmount2.ToString("#,0");
                }
                else
                {
                    // A new row is built as a value array in column order and inserted at
                    // iInputRow, so it lands at the end of its group and pushes later rows down.
                    object[] objItems = new object[dgvTargetCtrl.Columns.Count];
                    objItems[(int)DATA_TABLE_COLUMN_ID.USER_LINE_COUNT] = string.Format("{0}-{1}", BlockNo, DataNo);
                    objItems[(int)DATA_TABLE_COLUMN_ID.ADD_COLUMN] = "*";
                    objItems[(int)DATA_TABLE_COLUMN_ID.TYPE_NO] = GroupNo;
                    objItems[(int)DATA_TABLE_COLUMN_ID.BUD1] = Record.FirstString;
                    objItems[(int)DATA_TABLE_COLUMN_ID.BUD2] = Record.SecondString;
                    objItems[(int)DATA_TABLE_COLUMN_ID.CT_TY] = Record.CompanyType;
                    objItems[(int)DATA_TABLE_COLUMN_ID.CT_NO] = Record.CompanyCode;
                    objItems[(int)DATA_TABLE_COLUMN_ID.CT_NAME] = Record.CompanyName;
                    objItems[(int)DATA_TABLE_COLUMN_ID.AMOUNT_ESTIMATE] = Record.EstimatePrice.ToString("#,0");
                    objItems[(int)DATA_TABLE_COLUMN_ID.AMOUNT] = Record.ExecutionAmount.ToString("#,0");
                    objItems[(int)COLUMN_DEFINE.GL_TOT_RATIO] = CalculattionPercent(Record.ExecutionAmount).ToString("0.00");
                    objItems[(int)DATA_TABLE_COLUMN_ID.OUTPUT] = "1";
                    objItems[(int)DATA_TABLE_COLUMN_ID.LINE_COUNT] = iLineCount;
                    objItems[(int)DATA_TABLE_COLUMN_ID.PROCESS_PK_VALUE] = this.m_ConstructionCode;
                    objItems[(int)DATA_TABLE_COLUMN_ID.JOIN_TITLE_FLG] = 0;
                    int IndexEndNotTotal = dgvTargetCtrl.ColumnCount - (int)COLUMN_DEFINE.SET_TOTAL_COLUMN;
                    // A new row starts with a total of "0" and the full execution amount as
                    // balance; the payment step below then updates both.
                    objItems[IndexEndNotTotal] = "0";
                    int IndexEndTotal = dgvTargetCtrl.ColumnCount - (int)COLUMN_DEFINE.SET_BALANCE_COLUMN;
                    objItems[IndexEndTotal] = Record.ExecutionAmount.ToString("#,0");
                    objItems[(int)DATA_TABLE_COLUMN_ID.PRICE] = "0";
                    objItems[(int)DATA_TABLE_COLUMN_ID.PRICE_ESTIMATE] = "0";
                    objItems[(int)DATA_TABLE_COLUMN_ID.PRICE_AMOUNT] = "0";

                    dgvTargetCtrl.Rows.Insert(iInputRow, objItems);
                }
                // Section starts are refreshed right after a possible insert, so the next group's
                // start row and later steps see the shifted layout; the row at iInputRow is the
                // inserted or matched one either way.
                SetCostsRowCount();

                // 支出行の編集
                double dblTotal = 0;
                DataGridViewRow dgvRecord = dgvTargetCtrl.Rows[iInputRow];
                if (DataSource == (int)ITEMSOURCE_DEFINE.LEDGER)
                {
                    // Record.GroupCount and LineCount come from the ledger read and pick out the
                    // payments of that exact detail line.
                    strSQLWhere = OuterExcuteDB.CreatePrimarykeyString(ConstrCode, Record.GroupCount, Record.LineCount, 0);
                    strSQLWhere += " ORDER BY ColumnCount";
                    //日付支払情報取得
                    List<ConstructionLedgerExcute> PaymentList = new List<ConstructionLedgerExcute>(); //1レコード支払いリスト
                    OuterExcuteDB.SelectAction(strSQLWhere, ref PaymentList, true);
                    foreach (ConstructionLedgerExcute PaymentRecord in PaymentList)
                    {
                        string strYYMMHeader = YearMonthFormat(PaymentRecord.TargetMonth.Year, PaymentRecord.TargetMonth.Month);
                        for (int iCol = (int)COLUMN_DEFINE.SET_EXPENSE_MONTH_START; iCol < dgvTargetCtrl.ColumnCount; iCol++)
                        {
                            if (strYYMMHeader.Equals(dgvTargetCtrl.Columns[iCol].HeaderText))
                            {
                                // 日付列の場合加算
                                int iPayment = CommonMotions.cnvInt(dgvRecord.Cells[iCol].Value);
                                // Month cells are added to because a matched row may already hold
                                // payments from earlier sub-projects.
                                dgvRecord.Cells[iCol].Value = (iPayment + PaymentRecord.PaymentAmount).ToString("#,0");
                                dblTotal += PaymentRecord.PaymentAmount;
                                break;
                            }
                        }
                    }

                }

                int iColAmount = dgvTargetCtrl.ColumnCount;
                // Example: a row with amount 300,000 and a stored total of 50,000 that receives
                // 30,000 now shows a total of 80,000 and a balance of 220,000.
                dblTotal += CommonMotions.cnvDouble(dgvRecord.Cells[iColAmount - (int)COLUMN_DEFINE.SET_TOTAL_COLUMN].Value);
                dgvRecord.Cells[iColAmount - (int)COLUMN_DEFINE.SET_TOTAL_COLUMN].Value = dblTotal.ToString("#,0");
                int iBalance = 0;
                // The balance is taken from the AMOUNT cell rather than the record, so for a
                // matched row it uses the combined amount.
                iBalance = (int)(CommonMotions.cnvDouble(dgvRecord.Cells[(int)DATA_TABLE_COLUMN_ID.AMOUNT].Value) - dblTotal);
                dgvRecord.Cells[iColAmount - (int)COLUMN_DEFINE.SET_BALANCE_COLUMN].Value = iBalance.ToString("#,0");
                // As with the expense rows, the payment burden is replaced by this record's value.
                dgvRecord.Cells[iColAmount - (int)COLUMN_DEFINE.SET_PAYMENT_COLUMN].Value = Record.PaymentBurden.ToString("#,0");

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);

                return false;
            }
        }
    }
}
