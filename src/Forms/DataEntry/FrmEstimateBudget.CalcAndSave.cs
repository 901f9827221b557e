/*
 * Computes and saves the cost figures of an estimate budget form whose grid, dgvAllDisplay, holds
 * three kinds of row told apart by column 11: 1 for group titles, 2 for block titles and 0 for
 * detail rows. Amounts are read from column 8 on the estimate side or column 9 on the negotiation
 * side. The choice follows radioButton1 and radioButton2, which the rate calculations switch
 * before they read totals. SetCommonValueType1 chains three overhead calculations; each one feeds
 * the next through the grid rows it writes, and group and block totals are recalculated
 * afterwards. Saving and deleting open one connection and transaction per table, and a failed step
 * returns false before any commit.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmEstimateBudget : Form
    {
        #region Method

        /// <summary>
        /// 計算ボタン処理
        /// </summary>
        /// <param name="ExecNo"></param>
        private void DisplayCostCalculation(int ExecNo)
        {
            // Opens at most one cost-calculation child window. While m_frmCostCalc is non-null the
            // method returns at once, but the return sits inside try, so the finally block still
            // runs and Activate brings the existing window to the front.
            try
            {
                if (m_frmCostCalc != null)
                {
                    return;
                }
                else
                {
                    // 子ウィンドウを表示する
                    m_frmCostCalc = new FrmCostCalculation();
                    // The child window receives the construction code, the exec number and the
                    // count parsed from display label 5. It also gets group totals read on the
                    // currently selected radio-button side: Value1 adds groups 1 and 2, and Value2
                    // to Value4 take groups 5, 7 and 11.
                    m_frmCostCalc.ConstructionCode = m_ConstructionCode;
                    m_frmCostCalc.ExecNo = ExecNo;
                    m_frmCostCalc.ConstructionTimes = CommonMotions.cnvDouble(m_dispLabelControl[5].Text);
                    m_frmCostCalc.Value1 = GetGroupTotalFromGrid(1) + GetGroupTotalFromGrid(2);
                    m_frmCostCalc.Value2 = GetGroupTotalFromGrid(5);
                    m_frmCostCalc.Value3 = GetGroupTotalFromGrid(7);
                    m_frmCostCalc.Value4 = GetGroupTotalFromGrid(11);
                    m_frmCostCalc.EditValue1 = CommonMotions.cnvDouble(m_dispLabelControl[4].Text);
                    // Stored edit values 2 to 5 are passed only when non-zero, so a zero leaves
                    // whatever value the child window starts with. EstimateBudgetDataEntry applies
                    // the same zero test when it saves.
                    if (m_CostCalcEditValue2 != 0)
                        m_frmCostCalc.EditValue2 = m_CostCalcEditValue2;
                    if (m_CostCalcEditValue3 != 0)
                        m_frmCostCalc.EditValue3 = m_CostCalcEditValue3;
                    if (m_CostCalcEditValue4 != 0)
                        m_frmCostCalc.EditValue4 = m_CostCalcEditValue4;
                    if (m_CostCalcEditValue5 != 0)
                        m_frmCostCalc.EditValue5 = m_CostCalcEditValue5;
                    // FrmCostCalcClosed is attached before Show so this form sees the window
                    // close. Show is modeless, so this method returns while the window stays open.
                    m_frmCostCalc.FormClosed += FrmCostCalcClosed;
                    m_frmCostCalc.Show();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; no message box is shown and the caller gets no result.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                m_frmCostCalc.Activate();
            }
        }

        /// <summary>
        /// 指定行数特定部品の行数を求める
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        private int GetNameToGridLine(string searchName)
        {
            // Scans rows top to bottom and returns the index of the first row whose trimmed column
            // 6 text equals searchName by an exact ordinal comparison. Null cells are skipped, and
            // -1 means no match or an exception. For example, a cell holding "  ABC " matches
            // "ABC" but not "abc".
            try
            {
                int result = -1;
                foreach (DataGridViewRow dr in dgvAllDisplay.Rows)
                {
                    if (!CommonMotions.chkObjectIsNull(dr.Cells[6].Value) &&
                        CommonMotions.cnvString(dr.Cells[6].Value).Trim().Equals(searchName))
                    {
                        result = dr.Index;
                        break;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 明細部グリッド内から表題部分の合計額を引っ張ってくる
        /// </summary>
        /// <param name="GroupNo">01:材料費 02:労務費 など</param>
        /// <returns></returns>
        private double GetGroupTotalFromGrid(int GroupNo)
        {
            // Returns the amount on the first group-title row (column 11 equal to 1) whose column
            // 1 equals GroupNo. The amount comes from column 8 when radioButton1 is checked or
            // column 9 when radioButton2 is; if neither is checked, bEstimate stays true and
            // column 8 is used. No matching row, or an exception, gives 0.
            try
            {
                // The amount passes through cnvInt into an int, so the double returned never
                // carries a fraction.
                int resultValue = 0;
                bool bEstimate = true;

                if (this.radioButton1.Checked)
                {
                    bEstimate = true;
                }
                else if (this.radioButton2.Checked)
                {
                    bEstimate = false;
                }
                // The loop stops at the first matching title row, so a duplicate group number
                // lower in the grid is never read.
                foreach (DataGridViewRow dr in dgvAllDisplay.Rows)
                {
                    if (CommonMotions.cnvInt(dr.Cells[11].Value) == 1 &&
                        CommonMotions.cnvInt(dr.Cells[1].Value) == GroupNo)
                    {
                        if (bEstimate)
                        {
                            resultValue = CommonMotions.cnvInt(dr.Cells[8].Value);
                            break;
                        }
                        else
                        {
                            resultValue = CommonMotions.cnvInt(dr.Cells[9].Value);
                            break;
                        }
                    }
                }
                return resultValue;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 明細部グリッド内から表題部分の合計額を引っ張ってくる
        /// </summary>
        /// <param name="BlockNo">1ブロック～9ブロック</param>
        /// <returns></returns>
        private double GetBlockTotalFromGrid(int BlockNo)
        {
            // Same lookup as GetGroupTotalFromGrid, but on block-title rows, which carry 2 in
            // column 11 and the block number in column 1. Example: with radioButton2 checked and a
            // row whose columns 11, 1 and 9 hold 2, 3 and 1500, GetBlockTotalFromGrid(3) returns
            // 1500.
            try
            {
                int resultValue = 0;
                bool bEstimate = true;

                if (this.radioButton1.Checked)
                {
                    bEstimate = true;
                }
                else if (this.radioButton2.Checked)
                {
                    bEstimate = false;
                }
                foreach (DataGridViewRow dr in dgvAllDisplay.Rows)
                {
                    if (CommonMotions.cnvInt(dr.Cells[11].Value) == 2 &&
                        CommonMotions.cnvInt(dr.Cells[1].Value) == BlockNo)
                    {
                        if (bEstimate)
                        {
                            resultValue = CommonMotions.cnvInt(dr.Cells[8].Value);
                            break;
                        }
                        else
                        {
                            resultValue = CommonMotions.cnvInt(dr.Cells[9].Value);
                            break;
                        }
                    }
                }
                return resultValue;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 仮設材料計算
        /// </summary>
        /// <param name="bEstimate">True:見積 False:交渉</param>
        /// <returns></returns>
        private double CalcCommonTemporary(bool bEstimate)
        {
            // Returns the temporary-works amount for one side. The base is groups 1 plus 2, and
            // the rate comes from the fourth result of ClsCostCulculation.CalcCommonTempType1. An
            // exec number below 0, or any exception, yields 0.
            try
            {
                // GetConstructionTypeToExecNo supplies the exec number. A negative value ends the
                // calculation with 0 before the radio buttons are touched.
                int nExecNo = GetConstructionTypeToExecNo();
                if (nExecNo < 0)
                {
                    return 0;
                }

                // 表示用ラジオボタン切替
                if (bEstimate)
                {
                    this.radioButton1.Checked = true;
                }
                else
                {
                    this.radioButton2.Checked = true;
                }

                // The radio button checked just above decides whether these group totals come from
                // column 8 or column 9, so it must be set before this line. It also stays checked
                // after the method returns.
                double dblCalcVal = GetGroupTotalFromGrid(1) + GetGroupTotalFromGrid(2);
                // Label 5 holds the construction count passed to the rate calculation; cnvDouble
                // turns its text into a number.
                double nConstructionTime = CommonMotions.cnvDouble(m_dispLabelControl[5].Text);
                double retValue1 = 0;
                double retValue2 = 0;
                double retValue3 = 0;
                double retValue4 = 0;

                // 計算ボタン操作計算処理
                ClsCostCulculation.CalcCommonTempType1(
                    nExecNo, dblCalcVal
                    , nConstructionTime, ref retValue1, ref retValue2
                    , ref retValue3, ref retValue4);

                // The rate is rounded to two decimals and turned from a percent into a fraction in
                // decimal arithmetic. It is then multiplied by the base, and the product goes to
                // IntRoundDown with 2. Example: a rate of 3.456 rounds to 3.46 and becomes 0.0346,
                // and a base of 1,000,000 gives 34,600. A midpoint such as 2.345 rounds to even,
                // giving 2.34.
                decimal rateVal = Math.Round((decimal)retValue4, 2) / 100.0m;

                return CommonMotions.IntRoundDown((double)((decimal)dblCalcVal * rateVal), 2);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 共通仮設費率[現場管理費]
        /// </summary>
        /// <param name="bEstimate">True:見積 False:交渉</param>
        /// <returns></returns>
        private double CalcCommonFieldManage(bool bEstimate)
        {
            // Returns the field-management amount. Its base adds groups 1, 2 and 5 to the amount
            // already in the temporary-works row m_CommonItemLine, so that row must hold its
            // current value before this runs. SetCommonValueType1 ensures this by writing that row
            // first.
            try
            {
                int nExecNo = GetConstructionTypeToExecNo();
                if (nExecNo < 0)
                {
                    return 0;
                }
                        // The amount column for the temporary-works row is chosen from the
                        // bEstimate argument of this call.
                        int kingakuKbn = 0;

                if (bEstimate)
                {
                    kingakuKbn = 8;
                }
                else
                {
                    kingakuKbn = 9;
                }

                // 表示用ラジオボタン切替
                if (bEstimate)
                {
                    this.radioButton1.Checked = true;
                }
                else
                {
                    this.radioButton2.Checked = true;
                }
                // Unlike CalcCommonTemporary, this base also counts the temporary-works row and
                // group 5.
                double dblCalcVal = GetGroupTotalFromGrid(1);
                dblCalcVal += GetGroupTotalFromGrid(2);
                // The m_CommonItemLine row is read directly from column kingakuKbn, not through
                // the radio buttons. Example: groups 1, 2 and 5 at 500,000, 300,000 and 100,000,
                // with 20,000 in that row, give a base of 920,000.
                dblCalcVal += CommonMotions.cnvInt(dgvAllDisplay.Rows[m_CommonItemLine].Cells[kingakuKbn].Value);
                dblCalcVal += GetGroupTotalFromGrid(5);
                double nConstructionTime = CommonMotions.cnvDouble(m_dispLabelControl[5].Text);
                double retValue1 = 0;
                double retValue2 = 0;
                double retValue3 = 0;
                double retValue4 = 0;
                double retValue5 = 0;
                // 計算ボタン操作計算処理
                ClsCostCulculation.CalcFieldManageType1(
                    nExecNo, dblCalcVal
                    , nConstructionTime, ref retValue1, ref retValue2
                    , ref retValue3, ref retValue5);

                // The rate is the variable passed in the fourth result slot of
                // CalcFieldManageType1. With a base of 920,000 and a rate of 5.123, rounding gives
                // 5.12, the fraction 0.0512 and a product of 47,104 before IntRoundDown.
                decimal rateVal = Math.Round((decimal)retValue5, 2) / 100.0m;

                return CommonMotions.IntRoundDown((double)((decimal)dblCalcVal * rateVal), 2);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 共通仮設費率[一般管理費など]
        /// </summary>
        /// <param name="bEstimate">True:見積 False:交渉</param>
        /// <returns></returns>
        private double CalcCommonUsualManage(bool bEstimate)
        {
            // Returns the general-management amount. Its base extends the field-management base
            // with the amount in row m_FieldItemLine and the group 7 total. Both the
            // temporary-works row and the field-management row must therefore be written before
            // this runs.
            try
            {
                int nExecNo = GetConstructionTypeToExecNo();
                if (nExecNo < 0)
                {
                    return 0;
                }
                // As in CalcCommonFieldManage, the column is taken from the bEstimate argument
                // of this call.
                int kingakuKbn = 0;

                if (bEstimate)
                {
                    kingakuKbn = 8;
                }
                else
                {
                    kingakuKbn = 9;
                }

                // 表示用ラジオボタン切替
                if (bEstimate)
                {
                    this.radioButton1.Checked = true;
                }
                else
                {
                    this.radioButton2.Checked = true;
                }

                double dblCalcVal = GetGroupTotalFromGrid(1);
                dblCalcVal += GetGroupTotalFromGrid(2);
                dblCalcVal += CommonMotions.cnvInt(dgvAllDisplay.Rows[m_CommonItemLine].Cells[kingakuKbn].Value);
                dblCalcVal += GetGroupTotalFromGrid(5);
                dblCalcVal += CommonMotions.cnvInt(dgvAllDisplay.Rows[m_FieldItemLine].Cells[kingakuKbn].Value);
                dblCalcVal += GetGroupTotalFromGrid(7);
                double nConstructionTime = CommonMotions.cnvDouble(m_dispLabelControl[5].Text);
                double retValue1 = 0;

                // 計算ボタン操作計算処理
                ClsCostCulculation.CalcGeneralManage(
                    0, dblCalcVal,
                    ref retValue1
                    );

                // CalcGeneralManage is called with 0 as its first argument and returns a single
                // result. nExecNo serves only the early return above.
                decimal rateVal = Math.Round((decimal)retValue1, 2) / 100.0m;

                return CommonMotions.IntRoundDown((double)((decimal)dblCalcVal * rateVal), 2);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 起動後計算処理-項目設定
        /// </summary>
        private void SetCommonValueType1()
        {
            // Runs the three overhead calculations in a fixed order and writes each pair of
            // results into its grid row before the next one is computed. The order matters because
            // the field-management base reads the temporary-works row, and the general-management
            // base reads both of those rows.
            IOMComponent ccDB = new IOMComponent();
            IOMConstructionItem ciDB = new IOMConstructionItem();

            try
            {

                double dValue1 = 0;
                double dValue2 = 0;

                // 仮設材
                dValue1 = CalcCommonTemporary(true);
                // Both sides of the temporary-works amount are computed before the row-index check
                // below. The radio buttons are therefore switched even when the method then
                // returns early.
                dValue2 = CalcCommonTemporary(false);

                DataGridViewEX dgv = dgvAllDisplay;
                // A line index of 0 stands for an absent row here. When all three indexes are 0,
                // nothing is written and no totals are recalculated.
                if (m_CommonItemLine == 0 && m_FieldItemLine == 0 && m_UsualItemLine == 0)
                {
                    return;
                }
                if (m_CommonItemLine != 0)
                {
                    // Amounts are written as text with group separators and no decimals; for
                    // example, 34600 becomes "34,600" under a culture that uses commas. The
                    // estimate result goes to column 8 and the negotiation result to column 9.
                    dgv.Rows[m_CommonItemLine].Cells[8].Value = dValue1.ToString("#,0");
                    dgv.Rows[m_CommonItemLine].Cells[9].Value = dValue2.ToString("#,0");

                    // CalcGroupTotal is rerun for group 3 right after its row changes. Groups 6
                    // and 8 follow the same pattern for the other two rows.
                    CalcGroupTotal(3);
                }

                // 現場管理費
                dValue1 = CalcCommonFieldManage(true);
                dValue2 = CalcCommonFieldManage(false);

                if (m_FieldItemLine != 0)
                {
                    dgv.Rows[m_FieldItemLine].Cells[8].Value = dValue1.ToString("#,0");
                    dgv.Rows[m_FieldItemLine].Cells[9].Value = dValue2.ToString("#,0");

                    CalcGroupTotal(6);
                }

                // 一般管理費
                dValue1 = CalcCommonUsualManage(true);
                dValue2 = CalcCommonUsualManage(false);

                if (m_UsualItemLine != 0)
                {
                    dgv.Rows[m_UsualItemLine].Cells[8].Value = dValue1.ToString("#,0");
                    dgv.Rows[m_UsualItemLine].Cells[9].Value = dValue2.ToString("#,0");

                    CalcGroupTotal(8);
                }

                // Block totals are recalculated last, once all three rows and their group totals
                // are in place.
                CalcBlockTotalLoop();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ccDB.close();
                ccDB = null;
                ciDB.close();
                ciDB = null;
            }

        }

        /// <summary>
        /// 起動後計算処理-項目設定
        /// </summary>
        private void SetCommonValueType2(double dvalue1, double dvalue2, double dvalue3)
        {
            // Writes caller-supplied amounts for the temporary-works, field-management and
            // general-management rows into column 8 only, leaving column 9 as it was. It then
            // reruns the same group and block totals as SetCommonValueType1, with the same
            // zero-index rules.
            IOMComponent ccDB = new IOMComponent();
            IOMConstructionItem ciDB = new IOMConstructionItem();

            try
            {

                DataGridViewEX dgv = dgvAllDisplay;
                if (m_CommonItemLine == 0 && m_FieldItemLine == 0 && m_UsualItemLine == 0)
                {
                    return;
                }

                if (m_CommonItemLine != 0)
                {
                    dgv.Rows[m_CommonItemLine].Cells[8].Value = dvalue1.ToString("#,0");
                    CalcGroupTotal(3);
                }

                if (m_FieldItemLine != 0)
                {
                    dgv.Rows[m_FieldItemLine].Cells[8].Value = dvalue2.ToString("#,0");
                    CalcGroupTotal(6);
                }

                if (m_UsualItemLine != 0)
                {
                    dgv.Rows[m_UsualItemLine].Cells[8].Value = dvalue3.ToString("#,0");
                    CalcGroupTotal(8);
                }

                CalcBlockTotalLoop();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ccDB.close();
                ccDB = null;
                ciDB.close();
                ciDB = null;
            }
        }

        /// <summary>
        /// エラーメッセージボックスを表示
        /// </summary>
        /// <param name="strLogString">メッセージ内容</param>
        /// <param name="strTitle">メッセージボックスのタイトル</param>
        /// <param name="strMethodName">呼び出し元のメソッド名</param>
        /// <param name="strMessage">ログに出力するメッセージの付記</param>
        private void LogicalErrorMessage(string strLogString, string strTitle, string strMethodName, string strMessage = "")
        {
            // The joined text is passed to ErrorFormat as its format string. Only strLogString and
            // strTitle appear in the modal box, which uses the Hand icon.
            logger.ErrorFormat(strLogString + "：" + strTitle + "：" + strMethodName + "：" + strMessage);
            MessageBox.Show(strLogString, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// データ削除
        /// </summary>
        private bool DataRemoveProcess()
        {
            // Deletes the displayed budget header and its detail rows after two Yes/No
            // confirmations. Any answer other than Yes to either one returns false before a
            // connection is opened.
            IOEstimateBudget mainDB = new IOEstimateBudget();
            IOEstimateBudgetDetail detailDB = new IOEstimateBudgetDetail();

            try
            {

                if (MessageBox.Show("表示中のデータを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                        != DialogResult.Yes)
                {
                    return false;
                }

                if (MessageBox.Show("「はい(Y)」を選択すると表示中の予算データは削除されます！！\n本当によろしいでしょうか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                        != DialogResult.Yes)
                {
                    return false;
                }

                // Each table gets its own connection and transaction, both begun before the first
                // delete, so nothing is committed until both deletes have returned true.
                mainDB.connect();
                mainDB.beginTran();
                detailDB.connect();
                detailDB.beginTran();

                // ・積算予算書データの削除【EstimateBudget】
                // ・積算予算書明細データの削除【EstimateBudgetDetail】

                if (!EstimateBudgetDelete(mainDB))
                {
                    mainDB.rollback();
                    return false;
                }

                if (!EstimateBudgetDetailDelete(detailDB))
                {
                    mainDB.rollback();
                    detailDB.rollback();
                    return false;
                }

                // The two commits are separate calls on separate connections, main first.
                // m_bChengeAns is reset only after both have run.
                mainDB.commit();
                detailDB.commit();

                m_bChengeAns = false;
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                mainDB.close();
                mainDB = null;
                detailDB.close();
                detailDB = null;
            }
        }


        /// <summary>
        /// 積算予算書Mst削除処理
        /// </summary>
        /// <param name="mainDB">接続中DBオブジェクト</param>
        /// <returns>成否判定</returns>
        private bool EstimateBudgetDelete(IOEstimateBudget mainDB)
        {
            // Builds the key from display label 0, whose text cnvIntFromStringCode parses with "-"
            // as the separator, and checks for a matching header first. Finding none counts as
            // success, so deleting a budget that was never saved does not fail.
            try
            {
                List<EstimateBudget> lstDataCount = new List<EstimateBudget>();
                // 存在チェック
                string selectWhere = mainDB.CreatePrimarykeyString(CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-"));
                if (!mainDB.SelectAction(selectWhere, ref lstDataCount, false))
                {
                    LogicalErrorMessage("積算予算書データ細：削除確認に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1));
                    return false;
                }
                if (lstDataCount.Count == 0)
                {
                    return true;
                }

                if (!mainDB.DeleteAction(selectWhere, false))
                {
                    LogicalErrorMessage("積算予算書データ明細：削除に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 積算予算書Dt削除処理
        /// </summary>
        /// <param name="detialDB">接続中DBオブジェクト</param>
        /// <returns>成否判定</returns>
        private bool EstimateBudgetDetailDelete(IOEstimateBudgetDetail detialDB)
        {
            // Same select-then-delete pattern as EstimateBudgetDelete. The detail key is built
            // from the parsed label 0 code with 0 for its other two parts, and finding no rows
            // counts as success.
            try
            {
                List<EstimateBudgetDetail> lstDataCount = new List<EstimateBudgetDetail>();
                // 存在チェック
                string selectWhere = detialDB.CreatePrimarykeyString(CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-"), 0, 0);
                if (!detialDB.SelectAction(selectWhere, ref lstDataCount, false))
                {
                    LogicalErrorMessage("積算予算書データ明細：削除確認に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1));
                    return false;
                }
                if (lstDataCount.Count == 0)
                {
                    return true;
                }

                if (!detialDB.DeleteAction(selectWhere, false))
                {
                    LogicalErrorMessage("積算予算書データ明細：削除に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// データ登録
        /// </summary>
        private bool DataEntryProcess(bool bDispMsg = true)
        {
            // Saves the form in order. It validates with DispFeildCheck and, when bDispMsg is
            // true, asks for confirmation. It then upserts the header and rewrites the detail
            // rows. When m_ChangeOutSourceList has entries it also runs ChangeEstimateData; each
            // step runs on its own connection and transaction.
            IOEstimateBudget mainDB = new IOEstimateBudget();
            IOEstimateBudgetDetail detailDB = new IOEstimateBudgetDetail();
            IOEstimateDataDetail eddetailDB = new IOEstimateDataDetail();

            try
            {
                // Validation runs before any message box or connect call, so an invalid form never
                // reaches the database.
                if (!DispFeildCheck())
                {
                    return false;
                }

                if (bDispMsg)
                {
                    if (MessageBox.Show("積算予算データを登録します、よろしいでしょうか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                // All three transactions are begun before the first write, and none is committed
                // until every step has returned true.
                mainDB.connect();
                mainDB.beginTran();
                detailDB.connect();
                detailDB.beginTran();
                eddetailDB.connect();
                eddetailDB.beginTran();

                // The header is written first and the detail rows second; a detail failure rolls
                // back both transactions.
                if (!EstimateBudgetDataEntry(mainDB))
                {
                    mainDB.rollback();
                    return false;
                }

                if (!EstimateBudgetDetailEntry(detailDB))
                {
                    mainDB.rollback();
                    detailDB.rollback();
                    return false;
                }

                // The && short-circuits, so ChangeEstimateData is skipped when the list is empty.
                // eddetailDB then commits without any work from this method.
                if (m_ChangeOutSourceList.Count>0 && !ChangeEstimateData(eddetailDB))
                {
                    eddetailDB.rollback();
                    mainDB.rollback();
                    detailDB.rollback();
                    return false;
                }

                mainDB.commit();
                detailDB.commit();
                eddetailDB.commit();

                // m_bChengeAns is cleared only after all three commits.
                m_bChengeAns = false;
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                mainDB.close();
                mainDB = null;
                detailDB.close();
                detailDB = null;
                eddetailDB.close();
                eddetailDB = null;

            }
        }

        /// <summary>
        /// 画面チェック
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            // Validates without stopping at the first error. bResult collects every check with &=,
            // so every detail row is examined before the single message appears.
            bool bResult = true;
            bool bValidResult = true;
            int row_Num = 0;

            try
            {

                // 工事回数入力チェック
                bValidResult = CommonMotions.DispFieldIndispensable(m_dispLabelControl[5]);
                // Label 5, the construction count, must be filled in, numeric and not zero. Text
                // that converts to 0 fails even when chkNumeric accepts it, and chgBackColor is
                // then called on the label with false.
                if (bValidResult)
                {
                    bValidResult = CommonMotions.chkNumeric(m_dispLabelControl[5].Text);
                    if (CommonMotions.cnvDouble(m_dispLabelControl[5].Text) == 0)
                    {
                        bValidResult = false;
                        CommonMotions.chgBackColor(m_dispLabelControl[5], bValidResult);
                    }
                }
                bResult &= bValidResult;

                // 明細行必須チェック
                foreach (DataGridViewRow dr in dgvAllDisplay.Rows)
                {
                    // Only detail rows are checked: column 11 equal to 0, and columns 12 and 13
                    // present and not 1, which is the same test DetailLine spells out step by
                    // step. Column 8 must be numeric unless column 1 is 9, and column 9 must
                    // always be numeric.
                    if (!CommonMotions.chkObjectIsNull(dr.Cells[11].Value) && CommonMotions.cnvInt(dr.Cells[11].Value) == 0
                        && !CommonMotions.chkObjectIsNull(dr.Cells[12].Value) && CommonMotions.cnvInt(dr.Cells[12].Value) != 1
                        && !CommonMotions.chkObjectIsNull(dr.Cells[13].Value) && CommonMotions.cnvInt(dr.Cells[13].Value) != 1)
                    {
                        // bValidResult is reset for each row, so one row's result does not carry
                        // into the next.
                        bValidResult = true;

                        // 見積単価
                        if (!CommonMotions.chkNumeric(dr.Cells[8].Value) && CommonMotions.cnvInt(dr.Cells[1].Value) != 9)
                        {
                            row_Num = dr.Index;
                            bValidResult = false;
                        }

                        // 交渉単価
                        if (!CommonMotions.chkNumeric(dr.Cells[9].Value))
                        {
                            row_Num = dr.Index;
                            bValidResult = false;
                        }
                        bResult &= bValidResult;
                    }
                }

                // On success row_Num is still 0, because it is assigned only where a check fails,
                // so the grid scrolls to its first row.
                if (!bResult)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                {
                    dgvAllDisplay.FirstDisplayedScrollingRowIndex = row_Num;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 積算予算書Mst新規登録処理
        /// </summary>
        /// <param name="mainDB">接続中DBオブジェクト</param>
        /// <returns>成否判定</returns>
        private bool EstimateBudgetDataEntry(IOEstimateBudget mainDB, bool bSilent = false)
        {
            // Builds a header record from the construction code, the numbers in labels 5 and 4,
            // and lblPersonCode. It inserts the record when no row with that ConstructionCode
            // exists and updates the existing row otherwise. bSilent suppresses the message boxes,
            // but failures still return false.
            try
            {
                EstimateBudget newData = new EstimateBudget();
                List<EstimateBudget> lstDataCount = new List<EstimateBudget>();

                // 新規登録
                newData.ConstructionCode = this.m_ConstructionCode;
                newData.ConstructionTime = CommonMotions.cnvDouble(m_dispLabelControl[5].Text);
                newData.IntegratedCode = CommonMotions.cnvInt(lblPersonCode.Text);
                newData.RetValue1 = CommonMotions.cnvDouble(m_dispLabelControl[4].Text);

                // RetValue2 to RetValue4 and RetPercent are set only from non-zero stored values,
                // so a zero leaves the record's default in place.
                if (m_CostCalcEditValue2 != 0)
                    newData.RetValue2 = m_CostCalcEditValue2;
                if (m_CostCalcEditValue3 != 0)
                    newData.RetValue3 = m_CostCalcEditValue3;
                if (m_CostCalcEditValue4 != 0)
                    newData.RetValue4 = m_CostCalcEditValue4;
                if (m_CostCalcEditValue5 != 0)
                    newData.RetPercent = m_CostCalcEditValue5;

                // 存在チェック
                string selectWhere = string.Format(" Where ConstructionCode = {0}", newData.ConstructionCode);
                if (!mainDB.SelectAction(selectWhere, ref lstDataCount, false))
                {
                    if (!bSilent)
                        MessageBox.Show("積算予算書データ：登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (lstDataCount.Count == 0)
                {
                    // データ新規作成の場合
                    newData.DataCreateDate = System.DateTime.Now; //レコード登録日
                    if (!mainDB.InsertAction(newData, false))
                    {
                        if (!bSilent)
                            MessageBox.Show("積算予算書データ：追加登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                else
                {
                    if (!mainDB.UpdateAction(selectWhere, newData, false))
                    {
                        if (!bSilent)
                            MessageBox.Show("積算予算書データ：更新登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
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

        /// <summary>
        /// 積算予算書Dt新規登録処理
        /// </summary>
        /// <param name="detailDB">接続中DBオブジェクト</param>
        /// <returns>成否判定</returns>
        private bool EstimateBudgetDetailEntry(IOEstimateBudgetDetail detailDB, bool bSilent = false)
        {
            // Rewrites the details for m_ConstructionCode. It first deletes the existing rows
            // under that key, then inserts one record for each qualifying grid row.
            try
            {
                // 表示行のデータのみ登録する
                // 
                // ただ、一度データベースからと作成時には削除しておく
                // 
                string selectWhere = detailDB.CreatePrimarykeyString(this.m_ConstructionCode, 0, 0);
                detailDB.DeleteAction(selectWhere, false);

                foreach (DataGridViewRow dr in dgvAllDisplay.Rows)
                {
                    // 積算予算書新規明細登録処理を取る
                    EstimateBudgetDetail tmpdEstimate = new EstimateBudgetDetail();

                    // 中身がない行はSkip
                    if (!CommonMotions.chkObjectIsNull(dr.Cells[11].Value) && CommonMotions.cnvInt(dr.Cells[11].Value) == 0 // 明細行
                        && !CommonMotions.chkObjectIsNull(dr.Cells[12].Value) && CommonMotions.cnvInt(dr.Cells[12].Value) != 1
                        && !CommonMotions.chkObjectIsNull(dr.Cells[13].Value) && CommonMotions.cnvInt(dr.Cells[13].Value) != 1
                        && !BlankLine(dr.Index)) // 空白埋め行
                    {
                        // Rows that reach here passed the detail-row test and also BlankLine.
                        // BlankLine additionally rejects a row whose column 13 chkCellBlank
                        // reports as blank.
                        tmpdEstimate.ConstructionCode = CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-");

                        tmpdEstimate.GroupCount = CommonMotions.cnvInt(dr.Cells[1].Value);
                        tmpdEstimate.LineCount = dr.Index + 1;
                        // 部品コード
                        if (!CommonMotions.chkObjectIsNull(dr.Cells[3].Value))
                        { tmpdEstimate.ComponentCode = CommonMotions.cnvInt(dr.Cells[3].Value); }

                        // 品目コード
                        if (!CommonMotions.chkObjectIsNull(dr.Cells[4].Value))
                        { tmpdEstimate.ItemCode = CommonMotions.cnvInt(dr.Cells[4].Value); }

                        // 会社コード
                        if (!CommonMotions.chkObjectIsNull(dr.Cells[5].Value))
                        { tmpdEstimate.CompanyCode = CommonMotions.cnvInt(dr.Cells[5].Value); }

                        // 名摘用ナンバリング
                        if (!CommonMotions.chkObjectIsNull(dr.Cells[6].Value))
                        { tmpdEstimate.FirstString = CommonMotions.cnvString(dr.Cells[6].Value).Trim(); }

                        // 規摘要
                        if (!CommonMotions.chkObjectIsNull(dr.Cells[7].Value))
                        { tmpdEstimate.SecondString = CommonMotions.cnvString(dr.Cells[7].Value).Trim(); }

                        // 見積単価
                        if (!CommonMotions.chkObjectIsNull(dr.Cells[8].Value))
                        { tmpdEstimate.EstimatePrice = CommonMotions.cnvInt(dr.Cells[8].Value); }

                        // 交渉単価
                        if (!CommonMotions.chkObjectIsNull(dr.Cells[9].Value))
                        { tmpdEstimate.NegotiationPrice = CommonMotions.cnvInt(dr.Cells[9].Value); }

                        // 摘要
                        if (!CommonMotions.chkObjectIsNull(dr.Cells[10].Value))
                        { tmpdEstimate.Notes = CommonMotions.cnvString(dr.Cells[10].Value).Trim(); }
                        
                        // Each field is copied only when its cell is non-null, so an empty cell
                        // keeps the record's default. The first failed insert stops the loop and
                        // returns false, and the caller then rolls back.
                        if (!detailDB.InsertAction(tmpdEstimate,false))
                        {
                            if (!bSilent)
                                MessageBox.Show("積算予算書明細データ：追加登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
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

        /// <summary>
        /// 引数行が空行埋め用行か
        /// </summary>
        /// <param name="LineCnt">配列行数 ⇒0から</param>
        /// <returns></returns>
        private bool BlankLine(int LineCnt)
        {
            // Returns true when column 13 of the row at LineCnt is blank or holds 1. An index
            // outside the grid throws, since nothing in this method catches it.
            DataGridViewRow rowData = dgvAllDisplay.Rows[LineCnt];
            if (CommonMotions.chkCellBlank(rowData.Cells[13].Value))
                return true;

            if (CommonMotions.cnvInt(rowData.Cells[13].Value) == 1)
                return true;

            return false;
        }

        /// <summary>
        /// 引数行が明細行データかのチェック
        /// </summary>
        /// <param name="LineCnt">配列行数 ⇒0から</param>
        /// <returns></returns>
        private bool DetailLine(int LineCnt)
        {
            // Returns true only for a detail row: column 11 present and 0, and columns 12 and 13
            // both present and not 1. Each check returns false as soon as it fails.
            DataGridViewRow rowData = dgvAllDisplay.Rows[LineCnt];
            // 中身がない行はSkip
            if (CommonMotions.chkObjectIsNull(rowData.Cells[11].Value))
                return false;

            // 明細データではない
            if (CommonMotions.cnvInt(rowData.Cells[11].Value) != 0)
                return false;

            // 削除データだ
            if (CommonMotions.chkObjectIsNull(rowData.Cells[12].Value))
                return false;

            // 削除データだ
            if (CommonMotions.cnvInt(rowData.Cells[12].Value) == 1)
                return false;

            // 空白埋め行
            if (CommonMotions.chkObjectIsNull(rowData.Cells[13].Value))
                return false;

            if(CommonMotions.cnvInt(rowData.Cells[13].Value) == 1)
                return false;

            return true;
        }
        #endregion
    }

}
