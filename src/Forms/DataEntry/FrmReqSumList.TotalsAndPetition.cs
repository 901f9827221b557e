/*
 * Builds and fills the read-only total rows of the grid dgvData, checks the department and person
 * selections and the grid rows before a petition, reads ○/× order-document status from the
 * database, and prepares the parameters for the next process before the form closes. MakeGoukeiGyo
 * creates one aggregate row per RowsTypeDef value. setGoukei and setTotalGoukei then recompute the
 * totals by scanning every grid row and matching its RowType and company code cells.
 * PetitionProcess first needs DataEntryProcess(false) to succeed. It then reads the combo-box
 * selections and the grid through GetConstrPersonCode, GetTargetDate and SetApprovalInfoData,
 * queues that data under ClsExcute.NextProcess(209), and closes the form.
 */
using System.Collections;
using System.ComponentModel;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 受付未処理一覧
    /// </summary>
    public partial class FrmReqSumList : Form
    {
        #region 合計全体

        /// <summary>
        /// Recomputes the 合計 row of one company. It finds the row whose SubConstractorCode equals
        /// CompanyCode and fills its amount cells with "#,0" formatted sums of other rows of the
        /// same company. Some sums match rows by SubConstractorCode and others by the caller-chosen
        /// CompanyCode_Column. The 合計 row is never part of its own filters, so running this again
        /// gives the same result.
        /// </summary>
        private void setGoukei(int CompanyCode_Column , int CompanyCode)
        {
            try
            {
                var dgv = this.dgvData;

                // 業者小計
                var rowIndex = SearchRowIndex((int)DispColumn.SubConstractorCode, CompanyCode, RowsTypeDef.合計);
                // If the company has no 合計 row, nothing is changed.
                if (rowIndex < 0)
                {
                    return;
                }

                var row = dgv.Rows[rowIndex];
                // These seven cells are blanked so the 合計 row shows no per-item fees or
                // cooperation amount. Only the five amounts below are refilled.
                row.Cells[(int)DispColumn.SomuKosoku].Value = string.Empty;
                row.Cells[(int)DispColumn.SomuKanamono].Value = string.Empty;
                row.Cells[(int)DispColumn.SomuSannhaiZei].Value = string.Empty;
                row.Cells[(int)DispColumn.KojiKosoku].Value = string.Empty;
                row.Cells[(int)DispColumn.KojiKanamono].Value = string.Empty;
                row.Cells[(int)DispColumn.KojiSannhaiZei].Value = string.Empty;
                row.Cells[(int)DispColumn.KyoryokuKin].Value = string.Empty;

                // SomuSeikyu total: rows of this subcontractor whose RowType is 小計, 消費税, 高速代, 金物代
                // or 産廃税. Cells that cnvLong reads as 0 add nothing.
                var tKei = dgv.Rows.Cast<DataGridViewRow>()
                .Where(x => (CommonMotions.cnvInt(x.Cells[(int)DispColumn.SubConstractorCode].Value) == CompanyCode) && ((int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.消費税 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.高速代 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.金物代 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.産廃税))
                .Sum(y => CommonMotions.cnvLong(y.Cells[(int)DispColumn.SomuSeikyu].Value));
                row.Cells[(int)DispColumn.SomuSeikyu].Value = tKei.ToString("#,0");

                // KojiNebiki, KojiSousai and JikaiKurikosi sum only the 小計 and 消費税 rows. They
                // match on CompanyCode_Column, so the caller decides which code column groups the
                // rows.
                var Keikei = dgv.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[CompanyCode_Column].Value) == CompanyCode && (((int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.消費税)))
                    .Sum(y => CommonMotions.cnvLong(y.Cells[(int)DispColumn.KojiNebiki].Value));
                row.Cells[(int)DispColumn.KojiNebiki].Value = Keikei.ToString("#,0");

                var Kai = dgv.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[CompanyCode_Column].Value) == CompanyCode && (((int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.消費税)))
                    .Sum(y => CommonMotions.cnvLong(y.Cells[(int)DispColumn.KojiSousai].Value));
                row.Cells[(int)DispColumn.KojiSousai].Value = Kai.ToString("#,0");

                // Sums the cooperation amount (KyoryokuKin) of the rows whose RowType is 0. It is
                // not written to a cell; it is subtracted from the KojiSeikyu total below.
                var SSuu = dgv.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[CompanyCode_Column].Value) == CompanyCode && (int)x.Cells[(int)DispColumn.RowType].Value == 0)
                    .Sum(y => CommonMotions.cnvLong(y.Cells[(int)DispColumn.KyoryokuKin].Value));

                var mou = dgv.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.SubConstractorCode].Value) == CompanyCode && (((int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.消費税 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.高速代 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.金物代 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.産廃税)))
                    .Sum(y => CommonMotions.cnvLong(y.Cells[(int)DispColumn.KojiSeikyu].Value));
                // Example: the five row types sum to 100,000 in KojiSeikyu and the RowType 0 rows
                // hold 3,000 in KyoryokuKin, so the 合計 row shows "97,000".
                row.Cells[(int)DispColumn.KojiSeikyu].Value = (mou - SSuu).ToString("#,0");

                var Gak = dgv.Rows.Cast<DataGridViewRow>()
                .Where(x => CommonMotions.cnvInt(x.Cells[CompanyCode_Column].Value) == CompanyCode && (((int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計 || (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.消費税)))
                .Sum(y => CommonMotions.cnvLong(y.Cells[(int)DispColumn.JikaiKurikosi].Value));
                row.Cells[(int)DispColumn.JikaiKurikosi].Value = Gak.ToString("#,0");

            }
            catch (Exception ex)
            {
                // The direct (int) casts of RowType throw if a cell holds a non-int value. The
                // exception stops the remaining totals and is only logged, so cells already
                // written keep their new values.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion


        #region 合計行表示

        /// <summary>
        /// Recomputes the single grand-total row found by SearchLastTotalRowIndex. Every column is
        /// the sum over all 小計 rows of every company, so the per-company 小計 rows must already hold
        /// their values.
        /// </summary>
        private void setTotalGoukei()
        {
            try
            {

                var dgv = this.dgvData;

                var rowIndex = SearchLastTotalRowIndex();
                if (rowIndex < 0)
                {
                    return;
                }

                var row = dgv.Rows[rowIndex];

                // The same seven cells are blanked as in setGoukei. Here KyoryokuKin is refilled
                // at the end, unlike in the per-company total.
                row.Cells[(int)DispColumn.SomuKosoku].Value = string.Empty;
                row.Cells[(int)DispColumn.SomuKanamono].Value = string.Empty;
                row.Cells[(int)DispColumn.SomuSannhaiZei].Value = string.Empty;
                row.Cells[(int)DispColumn.KojiKosoku].Value = string.Empty;
                row.Cells[(int)DispColumn.KojiKanamono].Value = string.Empty;
                row.Cells[(int)DispColumn.KojiSannhaiZei].Value = string.Empty;
                row.Cells[(int)DispColumn.KyoryokuKin].Value = string.Empty;

                // 総合計
                var tKei = dgv.Rows.Cast<DataGridViewRow>()
                    .Where(x => (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計)
                    .Sum(y => CommonMotions.cnvLong(y.Cells[(int)DispColumn.SomuSeikyu].Value));
                row.Cells[(int)DispColumn.SomuSeikyu].Value = tKei.ToString("#,0");

                // Only SomuSeikyu is summed through cnvLong. This and the following columns go
                // through cnvInt, so they are added as int values.
                var Keikei = dgv.Rows.Cast<DataGridViewRow>()
                    .Where(x => (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計)
                    .Sum(y => CommonMotions.cnvInt(y.Cells[(int)DispColumn.KojiSeikyu].Value));
                row.Cells[(int)DispColumn.KojiSeikyu].Value = Keikei.ToString("#,0");

                var Kai = dgv.Rows.Cast<DataGridViewRow>()
                .Where(x => (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計)
                .Sum(y => CommonMotions.cnvInt(y.Cells[(int)DispColumn.KojiNebiki].Value));
                row.Cells[(int)DispColumn.KojiNebiki].Value = Kai.ToString("#,0");

                var SSuu = dgv.Rows.Cast<DataGridViewRow>()
                   .Where(x => (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計)
                   .Sum(y => CommonMotions.cnvInt(y.Cells[(int)DispColumn.KojiSousai].Value));
                row.Cells[(int)DispColumn.KojiSousai].Value = SSuu.ToString("#,0");

                var mou = dgv.Rows.Cast<DataGridViewRow>()
                .Where(x => (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計)
                .Sum(y => CommonMotions.cnvInt(y.Cells[(int)DispColumn.JikaiKurikosi].Value));
                row.Cells[(int)DispColumn.JikaiKurikosi].Value = mou.ToString("#,0");

                var tSeiSuu = dgv.Rows.Cast<DataGridViewRow>()
                    .Where(x => (int)x.Cells[(int)DispColumn.RowType].Value == (int)RowsTypeDef.小計)
                    .Sum(y => CommonMotions.cnvInt(y.Cells[(int)DispColumn.KyoryokuKin].Value));
                // Example: two 小計 rows with KyoryokuKin 1,200 and 800 give "2,000" in the
                // grand-total row.
                row.Cells[(int)DispColumn.KyoryokuKin].Value = tSeiSuu.ToString("#,0");

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 集計行明細を作成
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="GoukeiCD"></param>
        /// <param name="GoukeiSeqNo"></param>
        /// <param name="bLast"></param>
        private void MakeGoukeiGyo(DataGridViewEX dgv, int GoukeiCD, int GoukeiSeqNo = 0, bool bLast = false, int StartIndex = -1)
        {

            try
            {
                // j is the insertion position. When StartIndex is given, each new row goes in
                // right after the previous one, so the block stays contiguous and in enum order.
                int j = 0;
                if (StartIndex != -1)
                {
                    j = StartIndex;
                }

                // Enum.GetValues returns the RowsTypeDef values sorted by value, which sets the
                // order of the aggregate rows. 明細 is skipped because it is not an aggregate row
                // type.
                foreach (RowsTypeDef rType in Enum.GetValues(typeof(RowsTypeDef)))
                {
                    if (rType == RowsTypeDef.明細)
                    {
                        continue;
                    }
                    // The 総合計 row is created only when bLast is true. Every other aggregate type
                    // is created on each call.
                    if (bLast || rType != RowsTypeDef.総合計)
                    {
                        // 列作成
                        DataGridViewRow row = new DataGridViewRow();
                        row.CreateCells(dgv);
                        string Defu = string.Empty;
                        // Only 小計 rows start with "0" in the fee, discount, offset and carry-over
                        // columns. Every other aggregate type starts with these blank.
                        if (rType == RowsTypeDef.小計)
                        {
                            Defu = "0";
                        }

                        // 値設定
                        object[] objs = new object[Enum.GetNames(typeof(DispColumn)).Length];
                        // The value array has one slot per DispColumn name, and each slot is
                        // addressed by the enum value. This relies on the DispColumn values
                        // running 0 to n-1 in grid column order; slots not assigned here stay
                        // null.
                        objs[(int)DispColumn.ApprovalEndFlg] = string.Empty;
                        objs[(int)DispColumn.UpdateDate] = string.Empty;
                        objs[(int)DispColumn.RowState] = DataRowState.Unchanged;
                        objs[(int)DispColumn.RowVisible] = 1;
                        objs[(int)DispColumn.RowType] = (int)rType;
                        objs[(int)DispColumn.SeqNo] = 0;
                        objs[(int)DispColumn.LineCount] = 0;
                        objs[(int)DispColumn.No] = string.Empty;

                        // The 総合計 row gets 0 in every code column, so the company and seq-number
                        // searches and SetApprovalInfoData's CompanyCode check skip it.
                        if (rType == RowsTypeDef.総合計)
                        {
                            objs[(int)DispColumn.SubConstractorCode] = 0;
                            objs[(int)DispColumn.CompanyCode] = 0;
                            objs[(int)DispColumn.CompanyName] = string.Empty;
                            objs[(int)DispColumn.GenbaCode] = 0;
                            objs[(int)DispColumn.GoukeiSeqNo] = 0;

                        }
                        else
                        {
                            // Other aggregate rows carry GoukeiCD in SubConstractorCode,
                            // CompanyCode and GenbaCode. SearchRowIndex in setGoukei and the
                            // company filters there find them by these codes.
                            objs[(int)DispColumn.SubConstractorCode] = GoukeiCD;
                            objs[(int)DispColumn.CompanyCode] = GoukeiCD;
                            objs[(int)DispColumn.CompanyName] = string.Empty;
                            objs[(int)DispColumn.GenbaCode] = GoukeiCD;
                            objs[(int)DispColumn.GoukeiSeqNo] = GoukeiSeqNo;

                        }
                        objs[(int)DispColumn.GenbaName] = string.Empty;
                        objs[(int)DispColumn.CompanyName2] = string.Empty;
                        // The enum member name is shown as the row label, e.g. "小計" or "消費税".
                        objs[(int)DispColumn.DetailName] = Enum.GetName(typeof(RowsTypeDef), rType);
                        objs[(int)DispColumn.LabourKind] = -1;
                        objs[(int)DispColumn.SomuSeikyu] = 0;


                        objs[(int)DispColumn.SomuKosoku] = Defu;
                        objs[(int)DispColumn.SomuKanamono] = Defu;
                        objs[(int)DispColumn.SomuSannhaiZei] = Defu;

                        objs[(int)DispColumn.KojiSeikyu] = 0;
                        objs[(int)DispColumn.KojiNebiki] = Defu;
                        objs[(int)DispColumn.KojiSousai] = Defu;
                        objs[(int)DispColumn.JikaiKurikosi] = Defu;
                        objs[(int)DispColumn.KojiKosoku] = Defu;
                        objs[(int)DispColumn.KojiKanamono] = Defu;

                        objs[(int)DispColumn.KojiSannhaiZei] = Defu;
                        objs[(int)DispColumn.KyoryokuKin] = string.Empty;
                        objs[(int)DispColumn.KyoryokuKinRitu] = 0;
                        objs[(int)DispColumn.KyoryokuUmu] = -1;
                        objs[(int)DispColumn.OrderSend] = string.Empty;
                        objs[(int)DispColumn.OrderReceipt] = string.Empty;
                        objs[(int)DispColumn.YosanSho] = string.Empty;

                        // 列に値設定
                        row.SetValues(objs);

                        // 行の情報設定
                        row.ReadOnly = true;
                        // Colors come from RowDefaultColor indexed by the row type's numeric
                        // value: column 0 is the text color and column 1 the background.
                        row.DefaultCellStyle.ForeColor = RowDefaultColor[(int)rType, 0];
                        row.DefaultCellStyle.BackColor = RowDefaultColor[(int)rType, 1];
                        // Cellのテキスト配置指定
                        row.Cells[(int)DispColumn.DetailName].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        // 変更不可列設定
                        row.Cells[(int)DispColumn.LabourKind].ReadOnly = true;
                        row.Cells[(int)DispColumn.KyoryokuUmu].ReadOnly = true;
                        if (StartIndex != -1)
                        {
                            // Without StartIndex, rows are appended at the end of the grid in the
                            // same enum order.
                            dgv.Rows.Insert(j++, row);
                        }
                        else
                        {
                            dgv.Rows.Add(row);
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
        /// 注文書郵送/返送情報取得
        /// </summary>
        /// <param name="IoCbi"></param>
        /// <param name="ConstructionCode"></param>
        /// <param name="arData"></param>
        /// <returns></returns>
        private bool GetMarubatu(IOConstructionBaseInfo IoCbi, int ConstructionCode, ref ArrayList arData)
        {
            // Builds a one-construction query that returns three ○/× flags: order mailed, order
            // returned, and budget document approved. It fills arData through IoCbi.ExecuteReader.
            var strSql = new StringBuilder();
            try
            {
                strSql.AppendLine("select  ");
                // A null date is replaced with the DateTime.MinValue short-date text, and the CASE
                // maps that same text to ×. So a missing date gives × and any other formatted date
                // gives ○.
                strSql.AppendLine(" case ifnull(");
                strSql.AppendLine("     DATE_FORMAT(Cbi.PurchaseOrderMailingDate, '%Y/%m/%d')");
                strSql.AppendFormat(", '{0}')", DateTime.MinValue.ToShortDateString());
                strSql.AppendFormat("     when '{0}' then '×' else '○'  ", DateTime.MinValue.ToShortDateString());
                strSql.AppendLine(" end as PurchaseOrderMailingDate, /*注文書郵送日*/ ");
                strSql.AppendLine(" case ifnull(");
                strSql.AppendLine("     DATE_FORMAT(Cbi.PurchaseOrderReturnDate, '%Y/%m/%d')");
                strSql.AppendFormat(", '{0}')", DateTime.MinValue.ToShortDateString());
                strSql.AppendFormat("     when '{0}' then '×' else '○'  ", DateTime.MinValue.ToShortDateString());
                strSql.AppendLine(" end as PurchaseOrderReturnDate,  /*注文書返送日*/ ");
                // PaData is ○ only when the outer joins found an approved ProcessApproval row, so
                // Pa.PERSONCODE is not null. Otherwise ifnull turns it into 0 and the result is ×.
                strSql.AppendLine(" case ifnull(Pa.PERSONCODE,0) when 0 then '×' /* 予算書 */ ");
                strSql.AppendLine("\t\t\t\t\t\t\t  else '○'   ");
                strSql.AppendLine(" end as PaData   ");
                strSql.AppendLine(" from ConstructionBaseInfo as Cbi");
                // The construction's person is joined to their department's ApprovalMaster entry
                // with ApprovalCode 3 and ApprovalAuthority 1. That entry's APPROVALPERSON must
                // match the ProcessApproval person, with SEQNO above 1 and status Approved.
                strSql.AppendLine(" left join (PersonInChargeMaster as Picm2");
                strSql.AppendLine("      left join ApprovalMaster as Am");
                strSql.AppendLine("           on Picm2.DEPARTMENTCODE = Am.DEPARTMENTCODE");
                strSql.AppendLine("           and Am.ApprovalCode = 3");
                strSql.AppendLine("           and ApprovalAuthority = 1)");
                strSql.AppendLine(" on Cbi.ConstructionPersonCode = Picm2.PERSONCODE  ");
                strSql.AppendLine(" left join ProcessApproval as Pa");
                strSql.AppendLine(" on Cbi.CONSTRUCTIONCODE = Pa.CONSTRUCTIONCODE");
                strSql.AppendLine(" and Am.APPROVALPERSON = Pa.PERSONCODE");
                strSql.AppendLine(" and Pa.SEQNO > 1");
                strSql.AppendFormat(" and Pa.APPROVALSTATUS = {0} ", (int)CommonDefine.ApprovalStatus.Approved);
                // ConstructionCode is an int, so it is formatted straight into the statement text.
                strSql.AppendFormat("where Cbi.CONSTRUCTIONCODE = {0} ", ConstructionCode);
                // Grouping by the two dates and the approving person collapses the duplicate rows
                // that several matching approvals or masters would produce into one row each.
                strSql.AppendLine("group by Cbi.PurchaseOrderMailingDate, ");
                strSql.AppendLine("Cbi.PurchaseOrderReturnDate, ");
                strSql.AppendLine("Pa.PERSONCODE ");
                // A failed read returns false with no logging here. What arData then holds depends
                // on ExecuteReader.
                if (!IoCbi.ExecuteReader(strSql.ToString(), ref arData, true))
                {
                    return false;
                }

                // 文書取得
                if (arData.Count == 0)
                {
                    // No row for the construction code also counts as failure. The caller gets
                    // true only when at least one row was read.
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
        /// 次の集計行番号取得
        /// </summary>
        /// <returns></returns>
        private int GetMaxGoukeiSeqNo()
        {

            try
            {
                // Looks only at RowType 0 rows and orders them by the raw GoukeiSeqNo cell
                // objects. Mixed or non-comparable cell types make the sort throw, which leads to
                // the catch and a result of 0.
                DataGridViewRow[] rows = dgvData.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowType].Value) == 0)
                     .OrderByDescending(y => y.Cells[(int)DispColumn.GoukeiSeqNo].Value)
                     .ToArray();
                if (rows.Count() < 1)
                {
                    return 0;
                }

                // Returns the highest sequence number plus one. Example: values 0, 2 and 1 give 3;
                // with no RowType 0 rows the result is 0.
                return CommonMotions.cnvInt(rows[0].Cells[(int)DispColumn.GoukeiSeqNo].Value) + 1;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns the current row count, which is the index the next appended row gets. It returns
        /// 0 if the grid cannot be read.
        /// </summary>
        private int getNewIndexNo()
        {
            // 初期値設定
            int ret = 0;

            try
            {
                ret = dgvData.Rows.Count;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 対象年取得
        /// </summary>
        /// <returns></returns>
        private int GetTargetDate()
        {
            int TargetDate = 0;
            try
            {
                int selIndex = CommonMotions.cnvInt(cmbTargetMonth.SelectedValue);
                // A selected value below 1 returns 0. Any other value is returned as it is, so
                // callers get the combo box's SelectedValue rather than a computed date.
                if ( selIndex < 1)
                {
                        return TargetDate;
                }

                TargetDate = selIndex ;
                return TargetDate;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return TargetDate;
            }
        }

        /// <summary>
        /// 承認情報用のデータリスト作成
        /// </summary>
        /// <param name="DataList"></param>
        /// <param name="bPettion"></param>
        /// <returns></returns>
        private void SetApprovalInfoData(ref ArrayList DataList, bool bPettion = false)
        {
            try
            {

                int CompanyCodeCol, KeikoCnt, SeqNo;
                // The person code is read once from the selection. Only rows whose TantoShoninCode
                // equals it are collected.
                int PersonCode = GetConstrPersonCode();

                // Gridより決裁情報取得
                foreach (DataGridViewRow dr in dgvData.Rows)
                { 
                    // Rows hidden in the grid are skipped even if they match the person.
                    if (!dr.Visible)
                    {
                        continue;
                    }

                    CompanyCodeCol = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.CompanyCode].Value);
                    KeikoCnt = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.LineCount].Value);
                    SeqNo = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.SeqNo].Value);

                    // Rows with CompanyCode 0, such as the 総合計 row, are skipped. So are rows
                    // assigned to a different approver.
                    if (CompanyCodeCol == 0  || PersonCode != CommonMotions.cnvInt(dr.Cells[ (int)DispColumn.TantoShoninCode ].Value ) )
                    {
                        continue;
                    }

                    ProcessManagement.DataModel.PaymentApprovalInfo PaymentApplicationData = new ProcessManagement.DataModel.PaymentApprovalInfo();
                    PaymentApplicationData.CompanyCode = CompanyCodeCol;
                    // TargetDate comes from the m_SelTargetDate field, not from the combo box.
                    // Entries are appended to the caller's list, which is not cleared first.
                    PaymentApplicationData.TargetDate = m_SelTargetDate;
                    PaymentApplicationData.SeqNo = SeqNo;
                    PaymentApplicationData.LineCount = KeikoCnt;
                    DataList.Add(PaymentApplicationData);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }



        /// <summary>
        /// 指定のコンボボックスの文字列を指定色に変更
        /// </summary>
        /// <param name="cForeColor"></param>
        /// <param name="cBackColor"></param>
        private void SetCombBoxColor(Color[] cForeColor, Color[] cBackColor)
        {
            try
            {

                // Index 0 of each array colors the department combo box and index 1 the person
                // combo box. Arrays shorter than two make this throw, and the exception is only
                // logged.
                cmbDepartment.BackColor = cBackColor[0];
                cmbPerson.BackColor = cBackColor[1];
                cmbDepartment.ForeColor = cForeColor[0];
                cmbPerson.ForeColor = cForeColor[1];

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 差戻し・差替えする場合の行情報チェック
        /// </summary> 
        /// <returns></returns>
        private bool PettionDataSelectCheck()
        {
            try
            {
                // 部署・申請者確認
                if (!CheckSelCombBox())
                {
                    return false;
                }

                // Checks the grid only after the department and person are valid. CheckSelCombBox
                // already shows its own message, so a false from it returns without a second
                // dialog.
                var dgv = this.dgvData;
                // 申請行が無い場合
                if (dgv.Rows.Cast<DataGridViewRow>().Where(x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowVisible].Value) == 1 && CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowType].Value) == 0).Count() < 1)
                {
                    MessageBox.Show("申請行が存在しません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // 台帳に関連付けされていない行が存在する場合
                if (dgv.Rows.Cast<DataGridViewRow>().Where
                    (x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowVisible].Value) == 1 && CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowType].Value) == 0 &&
                    (CommonMotions.cnvInt(x.Cells[(int)DispColumn.LedgerDetailNo].Value) < 1 || CommonMotions.cnvInt(x.Cells[(int)DispColumn.LedgerColNo].Value) < 1)).Count() > 0)
                {
                    // Rows counted here are those with RowVisible 1 and RowType 0, judged by cell
                    // values rather than the grid's Visible property. A ledger detail or column
                    // number below 1 blocks the petition.
                    MessageBox.Show("台帳に関連付けられていない行があります。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// 部署・担当者の選択チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckSelCombBox()
        {
            try
            {

                // 返却値
                bool ret = true;

                // エラーメッセージ
                string strMsg = string.Empty;

                // 背景色、文字色で使用するColor
                Color[] BackColor = new Color[] { Color.White, Color.White };
                Color[] ForeColor = new Color[] { Color.Black, Color.Black };

                // Both combo boxes are reset to white with black text first, so a red mark from an
                // earlier failed check is cleared when the selection is now complete.
                SetCombBoxColor(ForeColor, BackColor);

                int DepartmentCode = GetDepartmentCode();
                int PersonCode = GetConstrPersonCode();
                // Each missing selection is marked in red with white text. Example: department set
                // but person 0 colors only index 1 and shows the person message.
                if (DepartmentCode == 0 && PersonCode == 0)
                {
                    // 部署・担当者共に指定ない場合
                    for (int i = 0; i < 2; i++)
                    {
                        BackColor[i] = Color.Red;
                        ForeColor[i] = Color.White;
                    }
                    strMsg = "部署・担当者が選択されていません。";
                    ret = false;
                }
                else if (DepartmentCode == 0 && PersonCode != 0)
                {
                    // 部署コード指定ない場合
                    BackColor[0] = Color.Red;
                    ForeColor[0] = Color.White;
                    strMsg = "部署が選択されていません。";
                    ret = false;
                }
                else if (DepartmentCode != 0 && PersonCode == 0)
                {
                    // 担当者コード指定ない場合
                    BackColor[1] = Color.Red;
                    ForeColor[1] = Color.White;
                    strMsg = "担当者が選択されていません。";
                    ret = false;
                }

                // 整合性チェック
                if (!ret)
                {
                    // The colors are applied and the message shown only on failure. On success the
                    // combo boxes keep the reset colors.
                    SetCombBoxColor(ForeColor, BackColor);
                    MessageBox.Show(strMsg, "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return ret;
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
        /// 取下
        /// </summary> 
        /// <returns></returns>
        private void PetitionProcess()
        {

            try
            {

                // Nothing is queued and the form stays open unless DataEntryProcess(false) reports
                // success.
                if (!DataEntryProcess(false))
                {
                    return;
                }

                // イベントの準備
                int ClsEventIdx = ClsExcute.NextProcess(209);
                ClsExcute.ProcControlPara[ClsEventIdx].IntExecParameter.Add(GetConstrPersonCode());
                // The approval code is the first AppovalList key whose value equals this labour
                // kind's process name. If there is none, First throws; the error is logged and the
                // form is not closed.
                int SelectApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals(s_MyProcessName[m_Labourkind])).Key;
                ClsExcute.ProcControlPara[ClsEventIdx].IntExecParameter.Add(SelectApprovalCode);
                ClsExcute.ProcControlPara[ClsEventIdx].IntExecParameter.Add(GetTargetDate());
                ClsExcute.ProcControlPara[ClsEventIdx].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);
                ClsExcute.ProcControlPara[ClsEventIdx].IntExecParameter.Add(GetDepartmentCode());
                // ArrayParameter is cleared before use, while IntExecParameter is only appended
                // to. The approval list is attached only when at least one row matched.
                ArrayList PaymentApprovalList = new ArrayList(); // 累積検印データセット

                // 累積決裁の登録のため累積検印状態確認
                ClsExcute.ProcControlPara[ClsEventIdx].ArrayParameter.Clear();
                SetApprovalInfoData(ref PaymentApprovalList, true);
                if (PaymentApprovalList.Count > 0)
                {
                    ClsExcute.ProcControlPara[ClsEventIdx].ArrayParameter.Add(PaymentApprovalList);
                }

                // 終了オフ
                m_CloseingProcessOn = false;

                // 終了
                this.Close();

            }
            catch (Exception ex)
            {

                // Any failure after DataEntryProcess is only logged, and the form stays open.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }
      
        
        /// <summary>
        /// 未検印のみ表示時のデータ出力担当者
        /// </summary>
        /// <returns></returns>
        private int GetDataPersonCode()
        {
            try
            {
                // Returns the TantoShoninCode of the first visible row, from the top, where it is
                // not 0. If no visible row has one, the result is 0.
                var dgv = this.dgvData;
                int PersonCode = 0;
                // 表示行の上から最初に設定されている担当者を使用する
                foreach (DataGridViewRow dr in dgv.Rows)
                {
                    if (!dr.Visible)
                    {
                        continue;
                    }
                    // A row whose code is 0 does not stop the loop, so the search continues down
                    // the grid.
                    PersonCode = CommonMotions.cnvInt(dr.Cells[(int)DispColumn.TantoShoninCode].Value);
                    if (PersonCode != 0)
                    {
                        break;
                    }
                }

                return PersonCode;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On an exception the logged-in user's person code is returned instead of 0.
                return CommonMotions.LoginUserData.PersonCode;
            }
        }


    }
}
