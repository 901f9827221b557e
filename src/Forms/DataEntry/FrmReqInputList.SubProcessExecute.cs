/*
 * Saves this list's filter, scroll, cursor and sort state in its ClsExcute slot, creates the next
 * process with the chosen construction code and order number, and closes the form. When the list
 * is shown again, InitDepPersonCode and InitDataLoad read the saved values back by position.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Linq;
    using CustomControls;
    using Common;

    /// <summary>
    /// 更新系メニュー：請求書作成用依頼書一覧クラス
    /// </summary>
    public partial class FrmReqInputList
    {
        /// <summary>
        /// 次遷移導管
        /// </summary>
        /// <param name="para_ConstructionCode">工事コード</param>
        /// <param name="para_OrderNo">施工順番</param>
        private void SubProcessExecute(int para_ConstructionCode = 0, int para_OrderNo = 0)
        {
            try
            {
                DataGridViewEX dgv = this.dgvEntry;
                // 現在のプロセス位置を取得
                int nExecutePoint = ClsExcute.GetNowProcessPoint();

                // 保持パラメータをクリアする
                ClsExcute.ClearSaveParameter(nExecutePoint);

                // 期保持
                ClsExcute.ProcControlPara[nExecutePoint].StringSaveParameter.Add(this.numUDConstPro.Value.ToString());

                // チェック状態保持
                if (radioButton2.Checked)
                {
                    // The bool list stays empty when 営業 is checked, and InitDepPersonCode treats
                    // that as no saved choice.
                    ClsExcute.ProcControlPara[nExecutePoint].BoolSaveParameter.Add(true);
                }
                // 部署コンボ保持
                ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter.Add(CommonMotions.cnvInt(this.cmbDepartment.SelectedValue));
                // 担当コンボ保持
                ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter.Add(CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue));
                // スクロール位置保持
                ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter.Add(dgv.FirstDisplayedScrollingRowIndex);
                // カーソル位置保持
                ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter.Add(dgv.CurrentRow.Index);
                // ソート状態保持
                if (dgv.SortedColumn != null)
                {
                    // The column index and the sort order are added together, so IntSaveParameter
                    // ends with either 4 or 6 entries. Ascending is stored as 1 and descending as
                    // 2, and InitDataLoad maps them back.
                    ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter.Add(dgv.SortedColumn.Index);
                    //「昇順」が"1"、「降順」が"2"
                    ClsExcute.ProcControlPara[nExecutePoint].IntSaveParameter.Add((int)dgv.SortOrder);
                }

                // 次プロセスを作成
                nExecutePoint = ClsExcute.NextProcess(this.m_ExecuteFlg);
                // 工事コード保持
                ClsExcute.ProcControlPara[nExecutePoint].IntExecParameter.Add(para_ConstructionCode);
                // 順番保持
                ClsExcute.ProcControlPara[nExecutePoint].IntExecParameter.Add(para_OrderNo);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            finally
            {
                // Set before Close so that FrmConstructionList_FormClosing skips BackProcess.
                // Because this is in finally, the form closes even when saving the state failed.
                this.m_CloseingProcessOff = true;
                this.Close();
            }
        }
    }
}
