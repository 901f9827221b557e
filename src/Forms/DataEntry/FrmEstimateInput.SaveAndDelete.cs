/*
 * Saves and deletes the estimate shown on this form, working through separate data-access objects
 * that each hold their own connection and transaction. DataEntryProcess validates, recalculates
 * and asks for confirmation. It then rewrites three estimate tables by delete-then-insert: the
 * header lines from dgvEntryData, one row per tab page, and the grid lines of each tab page. It
 * commits those three before refreshing the budget document through a hidden budget form, unless
 * no budget exists or its approval status is 2. DataRemoveProcess asks twice, then clears the same
 * three tables plus the search log for the construction code parsed from the first display label.
 * Each helper receives a connection already in a transaction and returns false so the caller can
 * roll back; the file also holds label renumbering for linked pages and a comment-edit permission
 * check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmEstimateInput : Form
    {
        /// <summary>
        /// データ登録
        /// </summary>
        private bool DataEntryProcess()
        {
            // データベースオブジェクト宣言
            IOEstimateData EstimateDataDB = new IOEstimateData();
            // The five access objects are created before the try so the finally block can close
            // each one on every exit path. Each later opens its own connection and transaction, so
            // every one must be committed or rolled back separately.
            IOEstimateDataBody EstimateDataBodyDB = new IOEstimateDataBody();
            IOEstimateDataDetail EstimateDataDetailDB = new IOEstimateDataDetail();
            IOEstimateBudget EstimateBudgetDB = new IOEstimateBudget();
            IOEstimateBudgetDetail EstimateBudgetDetailDB = new IOEstimateBudgetDetail();

            // True is returned only after the estimate tables and the budget step have both
            // succeeded. False covers a cancelled dialog, a failed check or a failed step. An
            // exception is logged and also becomes false.
            try
            {

                // 必須入力チェック
                if (!DispFeildCheck()) return false;

                // 計算処理
                CalculateAllTotal();

                // 確認メッセージボックス
                if (MessageBox.Show("積算見積情報を更新します、よろしいでしょうか？"
                                 , "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Declining returns before any connect call, so nothing is written; the
                    // finally block still calls close on objects that were never connected.
                    return false;
                }

                // One counter per name of TabCotegory, indexed by the category cast to int. The
                // enum values must therefore lie between 0 and the name count minus one, or the
                // increment below throws.
                int[] icCate = new int[System.Enum.GetNames(typeof(CommonDefine.TabCotegory)).Length];

                foreach (EstimateInputPage ep in m_EntryPage)
                {
                    // Example: pages of categories 0, 1, 1 and 2 give counts {1, 2, 1} when the
                    // enum has three names. Only slot 0 is read afterwards.
                    icCate[((int)ep.Cotegory)]++;
                }

                // データベースコネクション処理
                EstimateDataDB.connect();
                // Each beginTran directly follows its connect, so every object holds an open
                // transaction before any delete or insert runs.
                EstimateDataDB.beginTran();
                EstimateDataBodyDB.connect();
                EstimateDataBodyDB.beginTran();
                EstimateDataDetailDB.connect();
                EstimateDataDetailDB.beginTran();
                EstimateBudgetDB.connect();
                EstimateBudgetDB.beginTran();
                EstimateBudgetDetailDB.connect();
                EstimateBudgetDetailDB.beginTran();

                // Without a category-0 page the method returns false without a message. No writes
                // have happened yet, and nothing is committed before finally closes the objects.
                if (icCate[0] < 1)
                {
                    return false;
                }

                //■TABラベルデータ登録
                if (!EstimateDataEntry(EstimateDataDB))
                {
                    // Only the header transaction holds changes at this point, so only it is
                    // rolled back.
                    EstimateDataDB.rollback();
                    return false;
                }

                //■タブページなし明細データ登録
                if (!EstimateDataBodyEntry(EstimateDataBodyDB))
                {
                    // Rollback runs in reverse order of the writes, undoing the page rows and then
                    // the header.
                    EstimateDataBodyDB.rollback();
                    EstimateDataDB.rollback();
                    return false;
                }

                //■タブページ明細データ登録
                if (!EstimateDataDetailEntry(EstimateDataDetailDB))
                {
                    // All three estimate transactions hold writes by now, so all three are rolled
                    // back, newest first.
                    EstimateDataDetailDB.rollback();
                    EstimateDataBodyDB.rollback();
                    EstimateDataDB.rollback();
                    return false;
                }

                // The estimate is committed first: the budget screen refreshed below reads it
                // through its own connections.
                EstimateDataDB.commit();
                EstimateDataBodyDB.commit();
                EstimateDataDetailDB.commit();

                //■積算予算書情報の更新
                if (!UpDateEstimateBudget(EstimateBudgetDB))
                {
                    // UpDateEstimateBudget returns false only from its catch block. Its early
                    // exits for a missing or approved budget count as success and lead to the
                    // commits below.
                    EstimateDataDetailDB.rollback();
                    EstimateDataBodyDB.rollback();
                    EstimateDataDB.rollback();
                    EstimateBudgetDB.rollback();
                    EstimateBudgetDetailDB.rollback();
                    return false;
                }

                // データベースコミット処理
                EstimateBudgetDB.commit();
                EstimateBudgetDetailDB.commit();

                // 情報更新フラグのクリア
                m_bChengeAns = false;
                // These form-level flags are set only on success: m_bChengeAns is cleared and
                // m_DataChangeFlg is raised. Deletion below clears only the first.
                m_DataChangeFlg = true;

                return true;

            }
            catch (Exception ex)
            {
                // Only the message is logged, and the exception becomes false. No message box is
                // shown on this path, so the user sees only the absence of the success result.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // データベースディスコネクト処理
                EstimateDataDB.close();
                // Each object is closed and nulled in the order they were opened. This runs on
                // success, failure and cancel alike.
                EstimateDataDB = null;
                EstimateDataBodyDB.close();
                EstimateDataBodyDB = null;
                EstimateDataDetailDB.close();
                EstimateDataDetailDB = null;
                EstimateBudgetDB.close();
                EstimateBudgetDB = null;
                EstimateBudgetDetailDB.close();
                EstimateBudgetDetailDB = null;
            }
        }

        // 積算予算書の更新
        private bool UpDateEstimateBudget(IOEstimateBudget ebDB)
        {
            // The budget is updated by driving the budget form itself rather than writing its
            // tables here; ebDB is used only for the status query. The form is created before the
            // try so the finally block can dispose it even when the query throws.
            FrmEstimateBudget eb = new FrmEstimateBudget();

            try
            {
                StringBuilder sbSQL = new StringBuilder();
                // The SQL is appended into this builder by UpChkEstimateBudgetSQL through the ref
                // parameter.
                UpChkEstimateBudgetSQL(ref sbSQL);

                ArrayList al = new ArrayList();
                ebDB.ExecuteReader(sbSQL.ToString(), ref al, false);
                // No row means no budget exists for this construction code, and that counts as
                // success.
                if (al.Count < 1)
                {
                    // [積算予算書] が未作成の場合は、処理を抜ける。
                    return true;
                }

                // Column 1 of the first row is B.ApprovalStatus from the left join. Only the first
                // row is inspected.
                object[] ol = (object[])al[0];
                if (CommonMotions.cnvInt(ol[1]) == 2) return true; // 承認済み場合は、処理を抜ける。
                // The budget form is given this form's ConstructionCode before Show is called.
                eb.ConstructionCode = ConstructionCode;

                // Show raises the form's Load event. Minimizing before Show and hiding right after
                // keeps the form out of the user's view while that runs.
                eb.WindowState = FormWindowState.Minimized;
                eb.Show();
                eb.Visible = false;
                bool bSaveResult = eb.SaveBudgerData;

                eb.Close();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Dispose runs even when Close was never reached, as when the query or Show
                // throws.
                eb.Dispose();
                eb = null;
            }
        }

        // 積算予算書の承認状態確認SQL作成
        private void UpChkEstimateBudgetSQL(ref StringBuilder strSQL)
        {
            // Builds a query for the budget row of m_ConstructionCode together with the
            // ApprovalStatus of its approval record with ApprovalCode 2, the default order number
            // and SeqNo 1. The left join keeps the budget row even when no such approval record
            // exists.
            try
            {
                strSQL.Append("SELECT");
                strSQL.Append(" A.ConstructionCode");
                strSQL.Append(", B.ApprovalStatus");
                strSQL.Append(" FROM EstimateBudget As A");
                strSQL.Append(" Left Join ProcessApproval As B");
                strSQL.Append("       On B.ConstructionCode = A.ConstructionCode");
                strSQL.AppendFormat(" And B.ApprovalCode = {0}", 2);
                strSQL.AppendFormat(" And B.OrderNo = {0}", CommonDefine.s_Default_OrderNo);
                strSQL.Append("       And B.SeqNo = 1");
                strSQL.Append(" Where");
                // The construction code is written into the SQL text unquoted by AppendFormat.
                strSQL.AppendFormat(" A.ConstructionCode = {0}", m_ConstructionCode);
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the caller receives whatever text was appended
                // before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // 積算予算書の通常項目の更新
        private bool UpDateEstimateBudget1(IOEstimateBudgetDetail ebdDB)
        {
            // For each component and company with a positive company code, sums the estimate line
            // totals. Where the sum differs from the budget detail's EstimatePrice, it writes the
            // sum into field 8 of the matching budget detail row.
            try
            {
                // The inner query totals the detail lines; the outer one attaches the budget
                // detail columns to each total.
                StringBuilder sb = new StringBuilder();
                sb.Append("Select A.*");
                sb.Append(", B.EstimatePrice");
                sb.Append(", B.NegotiationPrice");
                sb.Append(", B.GroupCount");
                sb.Append(", B.LineCount");
                sb.Append(" From (SELECT");
                sb.Append("  AA.ConstructionCode");
                sb.Append(", AA.ComponentCode");
                sb.Append(", AA.CompanyCode");
                // Sum collapses all detail lines of one component and company into a single
                // EstimateValue.
                sb.Append(", Sum(AA.LineTotal) As EstimateValue");
                sb.Append("  FROM estimatedatadetail AS AA");
                sb.AppendFormat("  Where AA.ConstructionCode = {0}", m_ConstructionCode);
                // Lines with CompanyCode 0 or below are left out of the sums.
                sb.Append("  And AA.CompanyCode > 0");
                sb.Append("  Group By");
                sb.Append("  AA.ConstructionCode");
                sb.Append(", AA.ComponentCode");
                sb.Append(", AA.CompanyCode) AS A");
                sb.Append(" LEFT JOIN estimatebudgetdetail AS B");
                sb.Append("       On B.ConstructionCode = A.ConstructionCode");
                sb.Append("       And B.ComponentCode = A.ComponentCode");
                sb.Append("       And B.CompanyCode = A.CompanyCode");
                sb.AppendFormat(" Where A.ConstructionCode = {0}", m_ConstructionCode);
                // Because this compares with a column of B, a sum with no matching budget detail
                // gives NULL and the row is dropped. The left join therefore returns only matched
                // rows.
                sb.Append(" And A.EstimateValue != B.EstimatePrice");

                ArrayList al = new ArrayList();
                // A failed read returns false before any update has run.
                if (!ebdDB.ExecuteReader(sb.ToString(), ref al, false)) return false;

                // Each row is an object array in SELECT order: the four A columns, then
                // EstimatePrice, NegotiationPrice, GroupCount and LineCount.
                foreach (object[] ol in al)
                {
                    // ol[3] is the summed EstimateValue and ol[4] is B.EstimatePrice, whatever the
                    // variable name says. Example: lines of 30000 and 20000 sum to 50000; against
                    // a budget row holding 45000, field 8 of that row is set to 50000.
                    int iEstimateValue = CommonMotions.cnvInt(ol[3]);
                    int iNegotiationPrice = CommonMotions.cnvInt(ol[4]);
                    // 商談価格が設定されていて、金額と見積価格が違っている場合は、表示値を採用する
                    if (iEstimateValue != iNegotiationPrice)
                    {
                        // GroupCount and LineCount from the budget row identify the record that
                        // UpdateFeild writes.
                        int iGroupCount = CommonMotions.cnvInt(ol[6]);
                        int iLineCount = CommonMotions.cnvInt(ol[7]);

                        // Field number 8 is the same one UpDateEstimateBudget2 writes.
                        if (!ebdDB.UpdateFeild(m_ConstructionCode, iGroupCount, iLineCount, 8, iEstimateValue, false))
                        {
                            MessageBox.Show("積算予算書データ（自社施工費以外）の更新に失敗しました。",
                                 "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The first failed update stops the loop. Updates already made in this
                            // loop are not undone here.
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

        // 積算予算書の自社施工価格の更新
        private bool UpDateEstimateBudget2(IOEstimateBudgetDetail ebdDB)
        {
            // Takes each estimate detail line whose CompanyCode equals the Key of entry 1 in
            // s_AmountMoney. It pairs the line with the group-2 budget detail row whose
            // SecondString equals the line's ItemName, and writes the line total into field 8
            // where the two differ.
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select");
                sb.Append(" A.ConstructionCode");
                sb.Append(", A.ComponentCode");
                sb.Append(", A.CompanyCode");
                sb.Append(", A.ItemName");
                sb.Append(", A.LineTotal");
                sb.Append(", B.EstimatePrice");
                sb.Append(", B.NegotiationPrice");
                sb.Append(", B.GroupCount");
                sb.Append(", B.LineCount");
                sb.Append(" From estimatedatadetail AS A");
                sb.Append(" LEFT JOIN estimatebudgetdetail AS B");
                sb.Append("       On B.ConstructionCode = A.ConstructionCode");
                sb.AppendFormat(" And B.GroupCount = {0}", 2);
                // Pairing is by name text, not by code, so a different ItemName on either side
                // leaves the line unmatched and the WHERE below drops it.
                sb.Append("       And B.SecondString = A.ItemName");
                sb.Append(" Where");
                sb.AppendFormat(" A.ConstructionCode = {0}", m_ConstructionCode);
                sb.AppendFormat(" And A.CompanyCode = {0}", CommonDefine.s_AmountMoney[1].Key);
                sb.Append(" And A.LineTotal != B.EstimatePrice");

                ArrayList al = new ArrayList();
                // A failed read returns false before any update has run.
                if (!ebdDB.ExecuteReader(sb.ToString(), ref al, false)) return false;

                foreach (object[] ol in al)
                {
                    // ol[4] is A.LineTotal and ol[5] is B.EstimatePrice; the extra ItemName column
                    // shifts every index by one compared with UpDateEstimateBudget1. Example: a
                    // line total of 8000 against 7000 sets field 8 to 8000.
                    int iEstimateValue = CommonMotions.cnvInt(ol[4]);
                    int iNegotiationPrice = CommonMotions.cnvInt(ol[5]);
                    // 商談価格が設定されていて、金額と見積価格が違っている場合は、表示値を採用する
                    if (iEstimateValue != iNegotiationPrice)
                    {
                        // GroupCount and LineCount come from the budget side of the join and
                        // locate the row to update.
                        int iGroupCount = CommonMotions.cnvInt(ol[7]);
                        int iLineCount = CommonMotions.cnvInt(ol[8]);

                        if (!ebdDB.UpdateFeild(m_ConstructionCode, iGroupCount, iLineCount, 8, iEstimateValue, false))
                        {
                            MessageBox.Show("積算予算書データ（自社施工費）の更新に失敗しました。",
                                 "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The first failed update stops the loop; earlier updates in this loop
                            // are not undone here.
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
        /// データ抹消
        /// </summary>
        private bool DataRemoveProcess()
        {
            // データベースオブジェクト宣言
            IOEstimateData EstimateDataDB = new IOEstimateData();
            // Four access objects, each later given its own connection and transaction. The search
            // log takes the place of the budget objects used when saving.
            IOEstimateDataBody EstimateDataBodyDB = new IOEstimateDataBody();
            IOEstimateDataDetail EstimateDataDetailDB = new IOEstimateDataDetail();
            IOInputSearchLogData EstimateInputSearchLogDB = new IOInputSearchLogData();

            try
            {
                // 確認メッセージボックス
                if (MessageBox.Show("表示中のデータを削除します。"
                                 , "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    // The first No leaves the method before anything is opened.
                    return false;
                }

                // A second confirmation must also be answered Yes before any connection is made.
                if (MessageBox.Show("「はい(Y)」を選択すると表示中の見積データは削除されます！！\n本当によろしいでしょうか？"
                                 , "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return false;
                }

                // データベースコネクション処理
                EstimateDataDB.connect();
                // Every delete helper reads the key from the same display label, so all four
                // tables are cleared for one construction code.
                EstimateDataDB.beginTran();
                EstimateDataBodyDB.connect();
                EstimateDataBodyDB.beginTran();
                EstimateDataDetailDB.connect();
                EstimateDataDetailDB.beginTran();
                EstimateInputSearchLogDB.connect();
                EstimateInputSearchLogDB.beginTran();

                //■積算見積データ情報
                if (!EstimateDataDelete(EstimateDataDB))
                {
                    // Only the header transaction holds a delete at this point, so only it is
                    // rolled back.
                    EstimateDataDB.rollback();
                    return false;
                }

                //■積算見積データ情報（明細２）
                if (!EstimateDataBodyDelete(EstimateDataBodyDB))
                {
                    EstimateDataBodyDB.rollback();
                    EstimateDataDB.rollback();
                    return false;
                }

                //■積算見積データ情報（明細３）
                if (!EstimateDataDetailDelete(EstimateDataDetailDB))
                {
                    EstimateDataDetailDB.rollback();
                    EstimateDataBodyDB.rollback();
                    EstimateDataDB.rollback();
                    return false;
                }

                //■入力時検索履歴情報
                if (!InputSearchLogDataDelete(EstimateInputSearchLogDB))
                {
                    EstimateDataDetailDB.rollback();
                    EstimateDataBodyDB.rollback();
                    EstimateDataDB.rollback();
                    return false;
                }

                // データベースコミット処理
                EstimateDataDB.commit();
                EstimateDataBodyDB.commit();
                EstimateDataDetailDB.commit();
                EstimateInputSearchLogDB.commit();

                // 情報更新フラグのクリア
                m_bChengeAns = false;

                // Only m_bChengeAns is cleared here; m_DataChangeFlg keeps its value.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // データベースディスコネクト処理
                EstimateDataDB.close();
                EstimateDataDB = null;
                EstimateDataBodyDB.close();
                EstimateDataBodyDB = null;
                EstimateDataDetailDB.close();
                EstimateDataDetailDB = null;
                EstimateInputSearchLogDB.close();
                EstimateInputSearchLogDB = null;
            }
        }

        /// <summary>
        /// 積算見積データの削除
        /// </summary>
        private bool EstimateDataDelete(IOEstimateData etDB)
        {
            // Selects by key first, and an empty result returns true without issuing a delete. A
            // select or delete failure shows a message through LogicalErrorMessage and returns
            // false so the caller rolls back.
            try
            {
                List<EstimateData> etdt = new List<EstimateData>();

                // The label text is converted with "-" as the separator argument, and the result,
                // with 0, builds the key condition used by both the select and the delete.
                String strWhere = etDB.CreatePrimarykeyString(CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-"), 0);//受注コード
                //プライマリキーで削除対象データを検索する。
                if (!etDB.SelectAction(strWhere, ref etdt, false))
                {
                    LogicalErrorMessage("積算見積データ：削除確認に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1), "");
                    return false;
                }

                // An empty result counts as success, so an estimate that was never saved still
                // deletes cleanly.
                if (etdt.Count == 0) return true;
                //削除対象がある場合削除を行う。
                if (!etDB.DeleteAction(strWhere, false))
                {
                    LogicalErrorMessage("積算見積データ：削除に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1), "");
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
        /// 積算見積データ（明細２）の削除
        /// </summary>
        private bool EstimateDataBodyDelete(IOEstimateDataBody edbDB)
        {
            // Same select-then-delete pattern as EstimateDataDelete, applied to the per-page rows.
            try
            {
                List<EstimateDataBody> etdbdl = new List<EstimateDataBody>();

                String strWhere = edbDB.CreatePrimarykeyString(CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-"), 0);//受注コード
                //プライマリキーで削除対象データを検索する。
                if (!edbDB.SelectAction(strWhere, ref etdbdl, false))
                {
                    LogicalErrorMessage("積算見積データ明細：削除確認に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1), "");
                    return false;
                }

                // No page rows for this code counts as success.
                if (etdbdl.Count == 0) return true;
                //削除対象がある場合削除を行う。
                if (!edbDB.DeleteAction(strWhere, false))
                {
                    LogicalErrorMessage("積算見積データ明細：削除に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1), "");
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
        /// 積算見積データ（明細３）の削除
        /// </summary>
        private bool EstimateDataDetailDelete(IOEstimateDataDetail eddDB)
        {
            // Same pattern for the grid lines, using the three-part key form with two zeros, as
            // EstimateDataDetailEntry does.
            try
            {
                List<EstimateDataDetail> etddl = new List<EstimateDataDetail>();

                String strWhere = eddDB.CreatePrimarykeyString(CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-"), 0, 0);//受注コード
                //プライマリキーで削除対象データを検索する。
                if (!eddDB.SelectAction(strWhere, ref etddl, false))
                {
                    LogicalErrorMessage("積算見積データ明細：削除確認に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1), "");
                    return false;
                }

                // No grid lines for this code counts as success.
                if (etddl.Count == 0) return true;
                //削除対象がある場合削除を行う。
                if (!eddDB.DeleteAction(strWhere, false))
                {
                    LogicalErrorMessage("積算見積データ明細：削除に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1), "");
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
        ///入力時検索履歴データの削除
        /// </summary>
        private bool InputSearchLogDataDelete(IOInputSearchLogData logDB)
        {
            // Same pattern for the search log, also keyed with the three-part form and two zeros.
            try
            {
                List<InputSearchLogData> lgdl = new List<InputSearchLogData>();

                String strWhere = logDB.CreatePrimarykeyString(CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-"), 0, 0);//受注コード
                //プライマリキーで削除対象データを検索する。
                if (!logDB.SelectAction(strWhere, ref lgdl, false))
                {
                    LogicalErrorMessage("入力時検索履歴：削除確認に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1), "");
                    return false;
                }

                // An empty log counts as success.
                if (lgdl.Count == 0) return true;
                //削除対象がある場合削除を行う。
                if (!logDB.DeleteAction(strWhere, false))
                {
                    LogicalErrorMessage("入力時検索履歴：削除に失敗しました。", "削除エラー", CommonMotions.GetMethodName(1), "");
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
        /// 積算見積データの登録
        /// </summary>
        private bool EstimateDataEntry(IOEstimateData edDB)
        {
            // Rewrites the header rows: deletes every row under the construction code, then
            // inserts one row per effective line of dgvEntryData in grid order.
            try
            {
                
                int iConstructionCode = CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-");

                String strWhere = edDB.CreatePrimarykeyString(iConstructionCode, 0); //受注コード
                // The old rows are deleted first, so the insert below replaces the whole set
                // instead of adding to it. The delete's return value is not checked.
                edDB.DeleteAction(strWhere, false);

                List<EstimateData> etdl = new List<EstimateData>();
                int iLineCount = 0;

                foreach (DataGridViewRow gr in dgvEntryData.Rows)
                {
                    EstimateData etd = new EstimateData();
                    if(ChkGridLineEffectiveness(gr, true))
                    {
                        etd.ConstructionCode = iConstructionCode;
                        // LineCount counts only effective rows, so skipped rows leave no gaps.
                        // Example: effective rows at grid positions 0, 2 and 3 get 1, 2 and 3.
                        etd.LineCount = ++iLineCount;

                        if (!CommonMotions.chkObjectIsNull(gr.Cells[3].Value))//構成明細コード
                        {
                            etd.ComponentCode = CommonMotions.cnvInt(gr.Cells[3].Value);
                        }

                        // Cell 3 feeds both codes. A numeric value such as 12 gives FixedItemCode
                        // "0" alongside ComponentCode 12, while a non-numeric value is kept as the
                        // FixedItemCode text.
                        if (!CommonMotions.chkObjectIsNull(gr.Cells[3].Value))//固定細目コード
                        {
                            if (!CommonMotions.chkNumeric(gr.Cells[3].Value, false))
                            {
                                etd.FixedItemCode = CommonMotions.cnvString(gr.Cells[3].Value);
                            }
                            else
                            {
                                etd.FixedItemCode = "0";
                            }
                        }

                        if (!CommonMotions.chkCellBlank(gr.Cells[6].Value))//名称
                        {
                            etd.ItemName = CommonMotions.cnvString(gr.Cells[6].Value);
                        }

                        if (!CommonMotions.chkCellBlank(gr.Cells[7].Value))//仕様
                        {
                            etd.SpecName = CommonMotions.cnvString(gr.Cells[7].Value);
                        }

                        // PriceValue is set from cell 11 even when the cell is blank, whatever
                        // cnvDouble returns for it.
                        etd.PriceValue = CommonMotions.cnvDouble(gr.Cells[11].Value);//金額

                        if (!CommonMotions.chkCellBlank(gr.Cells[12].Value))//備考
                        {
                            etd.Note = CommonMotions.cnvString(gr.Cells[12].Value);
                        }

                        if (!CommonMotions.chkObjectIsNull(gr.Cells[13].Value))//自社施工費
                        {
                            etd.MyExpensesFlg = CommonMotions.cnvInt(gr.Cells[13].Value);
                        }
                        if (!CommonMotions.chkObjectIsNull(gr.Cells[14].Value))//入力フラグ
                        {
                            etd.InputFlg = CommonMotions.cnvInt(gr.Cells[14].Value);
                        }

                        etdl.Add(etd);
                    }

                }

                // With no effective rows nothing is inserted and true is returned, which leaves no
                // header rows for this construction code after the delete.
                if (etdl.Count > 0)
                {
                    //データベースへの書き込みを行う
                    if (!edDB.InsertAction(etdl, false))
                    {
                        LogicalErrorMessage("積算見積データ：登録に失敗しました。", "登録エラー", CommonMotions.GetMethodName(1), "");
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
        /// 積算見積データ（明細２）の登録
        /// </summary>
        private bool EstimateDataBodyEntry(IOEstimateDataBody edbDB)
        {
            // Writes one row per tab page from index 1 upward; page 0 is not written here. Rows
            // already stored under the construction code are deleted first.
            try
            {
                int iConstructionCode = CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-");

                String strWhere = edbDB.CreatePrimarykeyString(iConstructionCode, 0); //受注コード
                edbDB.DeleteAction(strWhere, false);

                List<EstimateDataBody> etdbdl = new List<EstimateDataBody>();

                for (int tabCnt = 1; tabCnt < m_EntryPage.Count; tabCnt++)
                {
                    EstimateDataBody etdbd = new EstimateDataBody();
                    etdbd.ConstructionCode = iConstructionCode;//工事コード
                    // PageCount is the tab index itself, so the rows are numbered 1 to Count-1.
                    etdbd.PageCount = tabCnt;//ページカウント
                    etdbd.Category = (int)m_EntryPage[tabCnt].Cotegory;//カテゴリ
                    etdbd.UnionComponentCode = m_EntryPage[tabCnt].BelongingToComponentCode;//合体元コード
                    etdbd.ComponentCode = m_EntryPage[tabCnt].ComponentCode;//構成明細コード
                    etdbd.ItemCode = m_EntryPage[tabCnt].ItemCode;//表示用細目コード
                    String sCellLabelText = m_EntryPage[tabCnt].EntryLabel[3].Text.ToString();// 【数量＋名称＋仕様】Lab

                    // Only Item pages store SelectComponent, taken from the same
                    // BelongingToComponentCode that fills UnionComponentCode.
                    if (m_EntryPage[tabCnt].Cotegory == CommonDefine.TabCotegory.Item)//カテゴリが[１]の場合
                    {
                        //構成要素セレクト値
                        etdbd.SelectComponent = m_EntryPage[tabCnt].BelongingToComponentCode;
                    }
                    etdbd.PageTitle = m_EntryPage[tabCnt].EntryTab.Text.Trim();//Tab名称
                    int iRow = 0;
                    int iTabCnt = 0;

                    //カテゴリが[１][２]の場合は行数を取得
                    if (etdbd.Category == 1 || etdbd.Category == 2)
                    {
                        // TabToRowCount fills iTabCnt and iRow through ref. A -1 in either is
                        // stored as 0; otherwise iRow is incremented, so 4 is stored as 5.
                        TabToRowCount(tabCnt, ref iTabCnt, ref iRow);

                        if (iTabCnt == -1 || iRow == -1)
                        {
                            iRow = 0;
                        }
                        else
                        {
                            iRow++;
                        }
                    }
                    // Pages of any other category keep DetailLineCount 0.
                    etdbd.DetailLineCount = iRow;

                    etdbdl.Add(etdbd);
                }

                // With no pages past index 0 nothing is inserted and true is returned.
                if (etdbdl.Count > 0)
                {
                    //データベースへの書き込み
                    if (!edbDB.InsertAction(etdbdl, false))
                    {
                        LogicalErrorMessage("登録に失敗しました。", "登録エラー", CommonMotions.GetMethodName(1), "");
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
        /// 積算見積データ（明細３）の登録
        /// </summary>
        private bool EstimateDataDetailEntry(IOEstimateDataDetail eddDB)
        {
            // Writes the grid lines of every tab page from index 1 upward, after deleting all
            // lines stored under the construction code.
            try
            {
                int iConstructionCode = CommonMotions.cnvIntFromStringCode(m_dispLabelControl[0].Text, "-");

                String strWhere = eddDB.CreatePrimarykeyString(iConstructionCode, 0, 0);//工事コード
                eddDB.DeleteAction(strWhere, false);

                List<EstimateDataDetail> etddl = new List<EstimateDataDetail>();

                for (int tabCnt = 1; tabCnt < m_EntryPage.Count; tabCnt++)
                {
                    DataGridViewEX gridView = m_EntryPage[tabCnt].EntryDGV;

                    bool bEffectiveness = false;
                    // Scanning from the last row up lets one flag take in every row above the
                    // lowest effective one. Example: rows 0–5 with only row 3 effective save rows
                    // 0–3 and skip rows 4 and 5.
                    for (int Row = gridView.RowCount - 1; Row >= 0; Row--)
                    {
                        DataGridViewRow gr = gridView.Rows[Row];
                        EstimateDataDetail etdd = new EstimateDataDetail();
                        if (bEffectiveness || ChkGridLineEffectiveness(gr, true))
                        {
                            bEffectiveness = true;
                            etdd.ConstructionCode = iConstructionCode;
                            etdd.PageCount = tabCnt;
                            // LineCount is the grid position plus one, so blank rows inside the
                            // saved range keep their numbers, unlike the header save.
                            int iLineCount = Row + 1; ;
                            etdd.LineCount = iLineCount;
                            // DataType is the category value plus one, so category 0 is stored as
                            // 1.
                            etdd.DataType = (int)m_EntryPage[tabCnt].Cotegory + 1; //Defineと逆転してる
                            int iCheckValue = 0;
                            iCheckValue = CommonMotions.cnvInt(gr.Cells[3].Value);
                            // A zero from cell 3 or cell 4 falls back to the page's own
                            // ComponentCode or ItemCode.
                            etdd.ComponentCode = (iCheckValue != 0 ) ? iCheckValue : m_EntryPage[tabCnt].ComponentCode;
                            iCheckValue = CommonMotions.cnvInt(gr.Cells[4].Value);
                            etdd.ItemCode = (iCheckValue != 0 ) ?iCheckValue : m_EntryPage[tabCnt].ItemCode;
                            etdd.SpecCode = CommonMotions.cnvInt(gr.Cells[5].Value);
                            if (!CommonMotions.chkCellBlank(gr.Cells[6].Value))
                            {
                                etdd.ItemName = CommonMotions.cnvString(gr.Cells[6].Value);
                            }
                            if (!CommonMotions.chkCellBlank(gr.Cells[7].Value))
                            {
                                etdd.SpecName = CommonMotions.cnvString(gr.Cells[7].Value);
                            }
                            etdd.UnitCount = CommonMotions.cnvDouble(gr.Cells[8].Value);
                            if (!CommonMotions.chkCellBlank(gr.Cells[9].Value))//単位
                            {
                                etdd.UnitName = CommonMotions.cnvString(gr.Cells[9].Value);
                            }
                            etdd.UnitPrice = CommonMotions.cnvDouble(gr.Cells[10].Value);
                            etdd.LineTotal = CommonMotions.cnvDouble(gr.Cells[11].Value);

                            if (!CommonMotions.chkCellBlank(gr.Cells[12].Value))//備考
                            {
                                etdd.Note = CommonMotions.cnvString(gr.Cells[12].Value);
                            }
                            if (!CommonMotions.chkCellBlank(gr.Cells[13].Value))//計算算出区分
                            {
                                etdd.CompanyCode = CommonMotions.cnvInt(gr.Cells[13].Value);
                            }
                            // Cells 15 and 16 are read only on Component pages; other pages leave
                            // both flags unset.
                            if (m_EntryPage[tabCnt].Cotegory == CommonDefine.TabCotegory.Component) //構成要素の場合
                            {
                                if (!CommonMotions.chkObjectIsNull(gr.Cells[15].Value))//自社施工フラグ
                                {
                                    etdd.MyExpensesFlg = CommonMotions.cnvInt(gr.Cells[15].Value);
                                }
                                if (!CommonMotions.chkObjectIsNull(gr.Cells[16].Value))//計算式フラグ
                                {
                                    etdd.InputFlg = CommonMotions.cnvInt(gr.Cells[16].Value);
                                }
                            }

                            etddl.Add(etdd);
                        }

                    }
                }

                // All lines go in one insert call, listed tab by tab and bottom-up within each
                // grid.
                if (etddl.Count > 0)
                {
                    //データベースへの書き込み
                    if (!eddDB.InsertAction(etddl, false))
                    {
                        LogicalErrorMessage("登録に失敗しました。", "登録エラー", CommonMotions.GetMethodName(1), "");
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
        /// Rewrites the leading character of labels on pages linked from the rows of page
        /// CurTabCnt. On a category-0 page that character is the string cnvNumberToAlphaCharacter
        /// returns for the row index. On a Component page, label 2 of each linked page is rebuilt
        /// from this page's prefix and the row number.
        /// </summary>
        private void ChangeTabPageChar(int CurTabCnt, int CurRowCnt)
        {
            try
            {
                if ((int)(m_EntryPage[CurTabCnt].Cotegory) == 0)
                {
                    //明細集のSheetに対するLabel
                    //行の文字列を変更する
                    for (int i = 0; i < m_EntryPage[CurTabCnt].EntryDGV.RowCount; i++)
                    {
                        DataGridViewRow wsrow = m_EntryPage[CurTabCnt].EntryDGV.Rows[i];
                        double dblFixedKey = 0;
                        // The walk stops at the first row whose cell 3 is not numeric, so rows
                        // below it keep their labels. A null cell 3 throws on ToString, and the
                        // exception is logged.
                        if (!CommonMotions.chkNumeric(wsrow.Cells[3].Value.ToString(), ref dblFixedKey, false))
                        {
                            break;
                        }

                        //項目に対するタブを求める
                        int SelTabCnt = 0;
                        // RowToTabCount reports through ref the page that row i links to; a value
                        // of 0 or below means no linked page.
                        RowToTabCount(CurTabCnt, i, ref SelTabCnt);

                        if (SelTabCnt > 0)
                        {
                            // Substring(1) keeps everything after the first character, so the
                            // label must not be empty.
                            m_EntryPage[SelTabCnt].EntryLabel[2].Text = CommonMotions.cnvNumberToAlphaCharacter(i) + m_EntryPage[SelTabCnt].EntryLabel[2].Text.Substring(1);
                            // 下位階層の明細集のSheetに対するLabel
                            // 行の文字列を変更する
                            int SelRowTabCnt = 0;
                            // Only rows with a name in cell 6 are followed one level deeper. Their
                            // pages get labels 2 and 3 prefixed with the top-level row's character
                            // for i, not j.
                            for (int j = 0; j < m_EntryPage[SelTabCnt].EntryDGV.RowCount; j++)
                            {
                                if (!CommonMotions.chkObjectIsNull(m_EntryPage[SelTabCnt].EntryDGV.Rows[j].Cells[6].Value)) //名称
                                {
                                    RowToTabCount(SelTabCnt, j, ref SelRowTabCnt);
                                    if (SelRowTabCnt > 0)
                                    {
                                        m_EntryPage[SelRowTabCnt].EntryLabel[2].Text = CommonMotions.cnvNumberToAlphaCharacter(i) + m_EntryPage[SelRowTabCnt].EntryLabel[2].Text.Substring(1);
                                        m_EntryPage[SelRowTabCnt].EntryLabel[3].Text = CommonMotions.cnvNumberToAlphaCharacter(i) + m_EntryPage[SelRowTabCnt].EntryLabel[3].Text.Substring(1);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (m_EntryPage[CurTabCnt].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    //明細集のSheetに対するLabel
                    for (int i = 0; i < m_EntryPage[CurTabCnt].EntryDGV.RowCount; i++)
                    {
                        // The prefix is the first character of this page's own label 2.
                        String strCotName = m_EntryPage[CurTabCnt].EntryLabel[2].Text.Substring(0, 1);

                        int SelTabCnt = 0;

                        RowToTabCount(CurTabCnt, i, ref SelTabCnt);

                        if (SelTabCnt > 0)
                        {
                            // Example: prefix A, row index 2 and tab text Pipe give the label
                            // "A－3：Pipe".
                            m_EntryPage[SelTabCnt].EntryLabel[2].Text = strCotName + "－" + (i + 1).ToString() + "：" + m_EntryPage[SelTabCnt].EntryTab.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// コメント編集権限の取得
        /// </summary>
        private bool GetCommentEditPermission(int personcode)
        {
            // The admin person code and the system rank pass without looking at personcode. The
            // sales manager and sales ranks pass only when personcode is the logged-in user's own
            // code; any other rank gets false.
            try
            {
                // These locals are positions in SecurityRankList, not rank values; the comparisons
                // use each entry's Key.
                int iSecuriry_SYSTEM = 0;
                int iSecuriry_SALES_MANAGER = 1;
                int iSecuriry_SALES = 2;


                //★管理者
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                    return true;

                //★システム管理者
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[iSecuriry_SYSTEM].Key)
                    return true;

                //★営業管理者
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[iSecuriry_SALES_MANAGER].Key)
                {
                    // Example: a sales manager with person code 105 passes for personcode 105 and
                    // fails for 106.
                    if (personcode == CommonMotions.LoginUserData.PersonCode)
                        return true;
                    else
                        return false;
                }

                //★営業
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[iSecuriry_SALES].Key)
                {
                    if (personcode == CommonMotions.LoginUserData.PersonCode)
                        return true;
                    else
                        return false;
                }

                // Ranks not matched above fall through to false.
                return false;

            }
            catch (Exception ex)
            {
                // An exception denies permission.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
    }
}
