/*
 * Holds the cell formatting and setup helpers of the form that shows the dgvData grid.
 * GridCellFormat reads each row's RowType cell and passes the cell to GridCellFormat_Meisai or
 * GridCellFormat_Other, which hand numeric columns to SetNumericCellFormat; that method writes the
 * value back as grouped text and colours negatives red. The set-up helpers fill the target-month,
 * department and person combo boxes and share GetTargetCount, which derives the year or period
 * from cmbTargetMonth, so the month list needs to be loaded before the department and person lists
 * are queried. While a combo is refilled, its TextChanged handler is detached and re-attached, and
 * the restored selection is copied into nDepartmentPrevVal or nPersonPrevVal. The fields
 * m_StartSourceFlg and m_Labourkind steer which codes, labels and periods are used.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmReqSumList : Form
    {
        #region イベント処理
        /// <summary>
        /// セル表示書式処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCellFormat(object sender,
                              System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // The row is indexed before the try block starts, so an exception from this indexer is
            // not caught by the logging handler below.
            DataGridViewEX dgvTarget = (DataGridViewEX)sender;
            DataGridViewRow dgvrTarget = dgvTarget.Rows[e.RowIndex];

            try
            {
                if (dgvTarget.RowCount == 0)
                {   // 行数が０なら処理終了
                    return;
                }
                // Only columns with an index from SomuSeikyu up to, but not including, KyoryokuUmu
                // are formatted; every column outside that half-open range keeps whatever the grid
                // shows.
                if (e.ColumnIndex < (Int32)DispColumn.SomuSeikyu)
                {   // 備考より左の列であれば処理終了
                    return;
                }
                if ((Int32)DispColumn.KyoryokuUmu <= e.ColumnIndex)
                {   // 【指示】取極(発注)数量計より右の列であれば処理終了
                    return;
                }

                // The row kind is taken from the RowType cell of the same row. Detail rows and the
                // total row use the detail rules, the five charge and subtotal kinds use the
                // other-row rules, and 産廃税 rows and any unknown value are left untouched.
                switch (CommonMotions.cnvInt(dgvTarget[(Int32)DispColumn.RowType, e.RowIndex].Value))
                {
                    case (Int32)RowsTypeDef.明細:
                        GridCellFormat_Meisai(sender, e);
                        break;

                    case (Int32)RowsTypeDef.小計:
                    case (Int32)RowsTypeDef.消費税:
                    case (Int32)RowsTypeDef.高速代:
                    case (Int32)RowsTypeDef.協力金:
                    case (Int32)RowsTypeDef.金物代:
                        GridCellFormat_Other(sender, e);
                        break;

                    case (Int32)RowsTypeDef.合計:
                        GridCellFormat_Meisai(sender, e);
                        break;

                    case (Int32)RowsTypeDef.産廃税:
                        break;

                    default:
                        break;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// 数値セルフォーマット処理
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <param name="nColumnIndex"></param>
        private void SetNumericCellFormat(Int32 nRowIndex, Int32 nColumnIndex)
        {
            DataGridViewEX dgvTarget = dgvData;
            DataGridViewRow dgvrTarget = dgvTarget.Rows[nRowIndex];

            try
            {
                if (dgvTarget.RowCount == 0)
                {   // 行数が０なら処理終了
                    return;
                }
                if (nColumnIndex < (Int32)DispColumn.SomuSeikyu)
                {   // 備考より左の列であれば処理終了
                    return;
                }
                if ((Int32)DispColumn.KyoryokuUmu <= nColumnIndex)
                {   // 【指示】取極(発注)数量計より右の列であれば処理終了
                    return;
                }

                // Worked example: a cell holding 1234567 becomes the text "1,234,567" with the
                // normal text colour, and -500 becomes "-500" in red.
                long l = CommonMotions.cnvLong(dgvTarget[nColumnIndex, nRowIndex].Value);
                // An unchanged text is not written again: under Mono every write repaints the cell,
                // and this runs from the formatting event, which would then run without end.
                string sValue = l.ToString("#,0");
                // String.Equals(object) returns false when the cell still holds a non-string value
                // such as a number, so the first pass always converts the cell to text.
                if (!sValue.Equals(dgvTarget[nColumnIndex, nRowIndex].Value)) dgvTarget[nColumnIndex, nRowIndex].Value = sValue;
                // Zero counts as non-negative, so a cell whose value changes from negative to zero
                // has its red colour reset to ControlText on the next pass.
                if (l < 0)
                {
                    dgvTarget[nColumnIndex, nRowIndex].Style.ForeColor = Color.Red;
                }
                else
                {
                    dgvTarget[nColumnIndex, nRowIndex].Style.ForeColor = SystemColors.ControlText;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 明細行セル表示書式処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCellFormat_Meisai(object sender,
                              System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // Used for both detail rows and the total row. Text and combo columns are skipped, and
            // every other column in the allowed range is treated as an amount.
            DataGridViewEX dgvTarget = (DataGridViewEX)sender;
            DataGridViewRow dgvrTarget = dgvTarget.Rows[e.RowIndex];

            try
            {
                if (dgvTarget.RowCount == 0)
                {   // 行数が０なら処理終了
                    return;
                }
                if (e.ColumnIndex < (Int32)DispColumn.SomuSeikyu)
                {    // 備考より左の列であれば処理終了
                    return;
                }
                if ((Int32)DispColumn.KyoryokuUmu <= e.ColumnIndex)
                {   // 【指示】取極(発注)数量計より右の列であれば処理終了
                    return;
                }

                // A column that is not listed here falls through to numeric formatting, so a newly
                // added text column inside the range must be added to this list, or its text will
                // be replaced by a number.
                switch (e.ColumnIndex)
                {
                    case (Int32)DispColumn.DetailName:
                    case (Int32)DispColumn.LabourKind:
                    case (Int32)DispColumn.KyoryokuUmu:
                    case (Int32)DispColumn.Bikou:
                        break;

                    default:
                        SetNumericCellFormat(e.RowIndex, e.ColumnIndex);
                        break;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// その他行セル表示書式処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCellFormat_Other(object sender,
                              System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // Used for the subtotal and charge rows, where only a fixed set of amount columns is
            // formatted and the remaining columns in range are left as they are.
            DataGridViewEX dgvTarget = (DataGridViewEX)sender;
            DataGridViewRow dgvrTarget = dgvTarget.Rows[e.RowIndex];

            try
            {
                if (dgvTarget.RowCount == 0)
                {   // 行数が０なら処理終了
                    return;
                }
                if (e.ColumnIndex < (Int32)DispColumn.SomuSeikyu)
                {   // 備考より左の列であれば処理終了
                    return;
                }
                if ((Int32)DispColumn.KyoryokuUmu <= e.ColumnIndex)
                {   // 【指示】取極(発注)数量計より右の列であれば処理終了
                    return;
                }

                // The row kind is read again because the SomuSeikyu column is treated differently
                // for 協力金 rows.
                Int32 nKetai = CommonMotions.cnvInt(dgvTarget[(Int32)DispColumn.RowType, e.RowIndex].Value);
                switch (e.ColumnIndex)
                {
                    case (Int32)DispColumn.SomuSeikyu:  // 予算備考
                        if ((nKetai == (Int32)RowsTypeDef.協力金) && (e.ColumnIndex == (Int32)DispColumn.SomuSeikyu))
                        {   // 予約済み掛計行且つ予算備考欄
                            // For a 協力金 row, the SomuSeikyu cell is blanked on every formatting
                            // pass, so any value stored there is never shown.
                            dgvTarget[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                        }
                        else
                        {
                            SetNumericCellFormat(e.RowIndex, e.ColumnIndex);
                        }
                        break;

                    // These four amount columns are formatted the same way for every row kind that
                    // reaches this method.
                    case (Int32)DispColumn.KojiSeikyu:
                    case (Int32)DispColumn.KojiNebiki:
                    case (Int32)DispColumn.KojiSousai:
                    case (Int32)DispColumn.JikaiKurikosi:
                        SetNumericCellFormat(e.RowIndex, e.ColumnIndex);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// 小計行セル表示書式処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCellFormat_Syoukei(object sender,
                              System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewEX dgvTarget = (DataGridViewEX)sender;
            DataGridViewRow dgvrTarget = dgvTarget.Rows[e.RowIndex];

            try
            {
                if (dgvTarget.RowCount == 0)
                {   // 行数が０なら処理終了
                    return;
                }
                if (e.ColumnIndex < (Int32)DispColumn.SomuSeikyu)
                {   // 備考より左の列であれば処理終了
                    return;
                }
                if ((Int32)DispColumn.KyoryokuUmu <= e.ColumnIndex)
                {   // 【指示】取極(発注)数量計より右の列であれば処理終了
                    return;
                }

                // Every column in range except the name, KyoryokuUmu and Bikou columns is
                // formatted as an amount.
                switch (e.ColumnIndex)
                {
                    case (Int32)DispColumn.DetailName:
                    case (Int32)DispColumn.KyoryokuUmu: // 【指示】取極(発注)数量計
                    case (Int32)DispColumn.Bikou:
                        {
                            break;
                        }
                    default:
                        SetNumericCellFormat(e.RowIndex, e.ColumnIndex);
                        break;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// 合計行セル表示書式処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCellFormat_Gokei(object sender,
                              System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewEX dgvTarget = (DataGridViewEX)sender;
            DataGridViewRow dgvrTarget = dgvTarget.Rows[e.RowIndex];

            try
            {
                if (dgvTarget.RowCount == 0)
                {   // 行数が０なら処理終了
                    return;
                }
                if (e.ColumnIndex < (Int32)DispColumn.SomuSeikyu)
                {   // 備考より左の列であれば処理終了
                    return;
                }
                if ((Int32)DispColumn.KyoryokuUmu <= e.ColumnIndex)
                {   // 【指示】取極(発注)数量計より右の列であれば処理終了
                    return;
                }

                // The name column, the transport, hardware and industrial-waste columns of both
                // groups, KyoryokuKin, KyoryokuUmu and Bikou are kept as they are; the other
                // columns in range get numeric formatting.
                switch (e.ColumnIndex)
                {
                    case (Int32)DispColumn.DetailName:
                    case (Int32)DispColumn.SomuKosoku:
                    case (Int32)DispColumn.SomuKanamono:
                    case (Int32)DispColumn.SomuSannhaiZei:
                    case (Int32)DispColumn.KojiKosoku:
                    case (Int32)DispColumn.KojiKanamono:
                    case (Int32)DispColumn.KojiSannhaiZei:
                    case (Int32)DispColumn.KyoryokuKin:
                    case (Int32)DispColumn.KyoryokuUmu: // 【指示】取極(発注)数量計
                    case (Int32)DispColumn.Bikou:
                        {
                            break;
                        }
                    default:
                        SetNumericCellFormat(e.RowIndex, e.ColumnIndex);
                        break;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }
        
        #endregion

        #region 関数
        /// <summary>
        /// 変更モード取得
        /// </summary> 
        /// <param name="target"></param>
        /// <returns>変更モード</returns>
        private DataRowState cnvRowState(Object target)
        {
            // Detached is returned when the input is null, and also when unboxing fails; in that
            // case the exception message goes to the console and not to the log.
            DataRowState v = DataRowState.Detached;
            try
            {
                if (target != null)
                {
                    // This is an unboxing cast, so it succeeds only when the object holds a
                    // DataRowState value, or a value that the runtime can unbox as that enum.
                    v = (DataRowState)target;
                }
            }
            catch (Exception excp)
            {
                Console.WriteLine(excp.Message);
            }

            return v;
        }

        /// <summary>
        /// 変更メッセージ表示
        /// </summary>
        /// <returns>判定</returns>
        private Boolean DataChangeMsg()
        {
            // Returns true when the caller may go on, either because m_bChengeAns is false or
            // because the user chose Yes. It returns false on No, and also when showing the box
            // throws.
            try
            {
                // 変更確認
                if (m_bChengeAns)
                {
                    if (MessageBox.Show("データに変更がありますが、登録せずに続行しますか？",
                                        @"確認",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
                return false;
            }
        }

        /// <summary>
        /// 指定されたデータを表示処理
        /// </summary> 
        private void DispShowView()
        {
            try
            {
                // m_Updating is raised while showView and DispGridData(false) rebuild the screen,
                // and lowered only after both have returned normally.
                m_Updating = true;

                // 表示処理
                showView();
                DispGridData(false);

                m_Updating = false;
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// ログインパラメタの設定
        /// </summary> 
        private void SetLoginParametar(ref Int32 DepCode, ref Int32 PersonCode)
        {
            IOMPersonInCharge ioPer = new IOMPersonInCharge();
            try
            {
                // When m_StartSourceFlg is 1, the pay department and person fields are used
                // instead of the logged-in user's codes; these become the fallback results if no
                // row is found below.
                if (m_StartSourceFlg == 1)
                {
                    DepCode = m_PayDepartment;
                    PersonCode = m_PayPersonCode;
                }
                else
                {
                    DepCode = CommonMotions.LoginUserData.DepartmentCode;
                    PersonCode = CommonMotions.LoginUserData.PersonCode;
                }
                
                StringBuilder builder = new StringBuilder();
                // The year or period comes from cmbTargetMonth, so the month combo must already
                // hold a selection for the lookup to use the intended period.
                Int32 nYearPeriod = GetTargetCount();
                CommonMotions.CreateMan2DepInfoSQL(ref builder, nYearPeriod, PersonCode, DateTime.MinValue);
                ArrayList arrPerson = new ArrayList();
                ioPer.ExecuteReader(builder.ToString(), ref arrPerson, true);
                // With no matching row, the method returns early and DepCode keeps the value set
                // above. In that case the combos also stay enabled, even when m_StartSourceFlg is
                // 1.
                if (arrPerson.Count < 1)
                    return;

                object[] objPersons = (object[])arrPerson[0];
                // The department is taken from the third column of the first row returned, and it
                // replaces the code chosen above.
                DepCode = CommonMotions.cnvInt(objPersons[2]);
                if (m_StartSourceFlg == 1)
                {
                    // With m_StartSourceFlg equal to 1, the department and person are fixed by the
                    // caller, so the user cannot change either combo.
                    cmbDepartment.Enabled = false;
                    cmbPerson.Enabled = false;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
            finally
            {
                // The reader is closed in finally, so it is released on the early return and on an
                // exception alike.
                ioPer.close();
                ioPer = null;
            }
        }


        /// <summary>
        /// 一括処理時のステータスバー表示
        /// </summary> 
        private void ProgressBarCtrl(Boolean bDisp)
        {
            try
            {
                // Before the bar is hidden, it is pushed to its maximum and repainted, so the
                // finished state is drawn once.
                if (!bDisp)
                {
                    DataProgressBar.Value = DataProgressBar.Maximum;
                    DataProgressBar.Update();
                }
                // Passing true shows the bar and hides or disables the combo panels, the
                // other-process button, panels 3 and 4, and the entry and end buttons; passing
                // false reverses every one of these settings.
                DataProgressBar.Visible = bDisp;
                btnOtherProc.Visible = !bDisp;

                // コンボボックスリスト部
                panel5.Visible = !bDisp;
                panel6.Visible = !bDisp;
                panel7.Visible = !bDisp;
                panel8.Visible = !bDisp;
                panel9.Visible = !bDisp;
                panel10.Visible = !bDisp;

                panel3.Enabled = !bDisp;
                panel4.Enabled = !bDisp;
                btnDataEntry.Enabled = !bDisp;
                btnEnd.Enabled = !bDisp;                
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// ヘッダーコントロールの表示処理
        /// </summary>
        /// <param name="DispType">表示タイプ</param>
        private void DispHeaderCtrl(Int32 DispType)
        {
            try
            {
                // Any DispType other than 0 or 1 leaves the header controls unchanged.
                switch (DispType)
                {
                    case 0:     // 表示しない
                        label4.Visible = false;
                        cmbDepartment.Visible = false;
                        label11.Visible = false;
                        cmbPerson.Visible = false;
                        break;

                    // The department label and combo are hidden, and the person label and combo
                    // are moved into their places, so the person selector takes the first
                    // position.
                    case 1:     // 自分１行
                        label4.Visible = false;
                        cmbDepartment.Visible = false;
                        Point Point1 = label4.Location;
                        Point Point2 = cmbDepartment.Location;
                        label11.Location = Point1;
                        cmbPerson.Location = Point2;
                        break;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// CombiBoxの初期化(権限による) 
        /// </summary>
        private void InitCombBox()
        {
            try
            {
                Int32 nRangeAll = 0;
                Int32 nRangeDepartment = 1;
                Int32 nRangeSelf = 2;
                Int32 nRangeNoDisp = 3;

                // The administrator code skips every check and keeps the full header. For other
                // users, the all-staff and department ranges also keep it.
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    /* 全員(一番上の権限範囲)以外を処理 */
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[nRangeAll].Key)
                    {
                        /* 部署内(二番目の権限範囲)以外を処理 */
                        if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[nRangeDepartment].Key)
                        {
                            /* 自分(三番目の権限範囲)の場合 */
                            if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nRangeSelf].Key)
                            {
                                DispHeaderCtrl(1);
                            }
                            /* 印刷不可(権限範囲) */
                            else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nRangeNoDisp].Key)
                            {
                                DispHeaderCtrl(0);
                            }
                        }
                    }
                }
                else
                {
                    // 処理なし
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// 対象月から年度を取得
        /// </summary> 
        private Int32 GetTargetCount()
        {
            // 年度の計算
            try
            {
                Int32 CurYearMonth = CommonMotions.cnvInt(cmbTargetMonth.SelectedValue);
                // SelectedValue holds a year-month number: dividing it by 100 gives the year, and
                // the remainder gives the month, and day 1 of that month is converted. A month
                // part outside 1–12 makes the DateTime constructor throw, which is logged, and 0
                // is returned.
                return CommonMotions.ConvDate2YearOrPeriod(new DateTime(CommonMotions.cnvTruncate(CurYearMonth / 100), CurYearMonth % 100, 1));
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
                return 0;
            }
        }

        /// <summary>
        /// cmbDepartmentにDepartmentを設定
        /// </summary> 
        private void SetcmbDepartment()
        {
            IOMDepartment ioDep = new IOMDepartment();
            try
            {
                /* 現在の値を取得 */
                Int32 nDepCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);

                // 年度も取得
                Int32 nYearPeriod = GetTargetCount();

                StringBuilder builder = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref builder, nYearPeriod, true, false, true);

                ArrayList arrDeps = new ArrayList();
                // If the query fails, the method returns before the combo is touched, so the old
                // list and selection stay in place.
                if (!ioDep.ExecuteReader(builder.ToString(), ref arrDeps, true))
                {
                    return;
                }

                List<KeyValuePair<int, string>> souce = new List<KeyValuePair<int, string>> { };
                // A blank entry with key 0 always comes first. Other code relies on this:
                // Items.Count of 2 means exactly one real department, and index 1 is the first
                // real one.
                souce.Add(new KeyValuePair<int, string>(0, ""));
                foreach (Object[] val in arrDeps)
                {
                    // Each result row supplies the department code in column 0 and its name in
                    // column 1.
                    KeyValuePair<int, string> cmb = new KeyValuePair<int, string>(CommonMotions.cnvInt(val[0]), CommonMotions.cnvString(val[1]));
                    souce.Add(cmb);
                }
                /* コンボボックス対応 */
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                ComboBoxAction.InitDataSetCombBox(this.cmbDepartment, souce, true);
                cmbDepartment.SelectedValue = nDepCode;
                // nDepartmentPrevVal is set to the restored code while the handler is detached, so
                // the handler's stored previous value matches the new selection.
                nDepartmentPrevVal = nDepCode;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
            finally
            {
                ioDep.close();
                ioDep = null;
            }
        }

        /// <summary>
        /// 部署、担当者コードの初期設定
        /// </summary> 
        private void InitDepPersonCode(Int32 DepCode, Int32 PersonCode)
        {
            try
            {
                // The highest security rank is the Key of entry 3 in SecurityRankList.
                Int32 nMaxSecRank = CommonDefine.SecurityRankList[3].Key;
                if (m_StartSourceFlg != 1)
                {
                    // Users whose GeneralAffairs flag is 1 keep the current combo state, and no
                    // codes are applied.
                    if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
                    {
                        // 総務は固定
                        return;
                    }

                    // Items.Count above 2 means the blank entry plus at least two departments.
                    // Users below the top rank then keep the current selection, and the passed
                    // codes are not applied.
                    if (cmbDepartment.Items.Count > 2 && nMaxSecRank != CommonMotions.LoginUserSecurity.SecRank)
                    {
                        // 最上位権限者以外で、部署が二つ以上の場合なにもしない
                        return;
                    }

                    // With exactly one real department, for example items [0:"", 10:"A"], index 1
                    // selects that department.
                    if (cmbDepartment.Items.Count > 1)
                    {
                        // 部署は先頭１行を見に行く
                        cmbDepartment.SelectedIndex = 1;
                    }

                }

                // 部署コード
                if ((from x in cmbDepartment.Items.Cast<KeyValuePair<Int32, String>>().ToList()
                     where x.Key == DepCode
                     select x).Count<KeyValuePair<Int32, String>>() > 0)
                {
                    // The passed department is applied only if it is present in the list, and the
                    // person list is then reloaded for it. This must happen before the person
                    // check below, which searches the reloaded cmbPerson items.
                    cmbDepartment.SelectedValue = DepCode;
                    SetcmbPersons();
                }

                //担当者コード
                if ((from x in cmbPerson.Items.Cast<KeyValuePair<Int32, String>>().ToList()
                     where x.Key == PersonCode
                     select x).Count<KeyValuePair<Int32, String>>() > 0)
                {
                    // The person is selected only if the code is present in the current person
                    // list; otherwise the selection made by SetcmbPersons stays.
                    cmbPerson.SelectedValue = PersonCode;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// cmbPersonsにPersonを設定
        /// </summary> 
        private void SetcmbPersons()
        {
            IOMPersonInCharge ioPers = new IOMPersonInCharge();
            try
            {
                /* 現在の値を取得 */
                Int32 nPersonCode = CommonMotions.cnvInt(cmbPerson.SelectedValue);
                // When no department is selected, the remembered person is reset to 0, so the
                // blank entry is selected after the reload.
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                {
                    nPersonCode = 0;
                }

                // 年度を取得
                Int32 nYearPeriod = GetTargetCount();
                // 部署
                Int32 nDepCode = GetDepartmentCode();
                // 社員
                Int32 nWorkPersonCode = GetConstrPersonCode();
                // 部署コードと社員コードが共にない場合は自分自身を見に行く
                if (nDepCode < 1 && nWorkPersonCode < 1)
                {
                    nWorkPersonCode = CommonMotions.LoginUserData.PersonCode;
                }

                StringBuilder builder = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(ref builder, nYearPeriod, nDepCode, nWorkPersonCode, false, false, true);

                ArrayList arrPerson = new ArrayList();
                if (!ioPers.ExecuteReader(builder.ToString(), ref arrPerson, true))
                {
                    return;
                }

                List<KeyValuePair<int, string>> souce = new List<KeyValuePair<int, string>> { };
                souce.Add(new KeyValuePair<int, string>(0, ""));
                PersonInChargeMaster PersonCharter = new PersonInChargeMaster();
                foreach (Object[] val in arrPerson)
                {
                    // Reader2Struct fills the same PersonInChargeMaster instance for each row;
                    // only its code and name are copied into the new pair before the next row
                    // overwrites them.
                    ioPers.Reader2Struct(val, ref PersonCharter);
                    KeyValuePair<int, string> cmb = new KeyValuePair<int, string>(PersonCharter.PersonCode, PersonCharter.PersonName);
                    souce.Add(cmb);
                }
                /* コンボボックス対応 */
                cmbPerson.TextChanged -= new EventHandler(cmbPerson_TextChanged);
                cmbPerson.DataSource = null;
                cmbPerson.Items.Clear();
                cmbPerson.Text = "";
                ComboBoxAction.InitDataSetCombBox(this.cmbPerson, souce, true);
                cmbPerson.SelectedValue = nPersonCode;
                nPersonPrevVal = nPersonCode;
                cmbPerson.TextChanged += new EventHandler(cmbPerson_TextChanged);
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
            finally
            {
                ioPers.close();
                ioPers = null;
            }
        }

        /// <summary>
        /// cmbDepartmentのkeyを返す
        /// </summary>
        /// <returns>部署コード</returns>
        private Int32 GetDepartmentCode()
        {
            try
            {
                // Whatever cnvInt makes of SelectedValue is returned; an exception gives 0, the
                // same value as the blank entry.
                return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}", excp.Message);
                return 0;
            }
        }

        /// <summary>
        /// cmbPersonのkeyを返す
        /// </summary>
        /// <returns></returns>
        private Int32 GetConstrPersonCode()
        {
            try
            {
                return CommonMotions.cnvInt(cmbPerson.SelectedValue);
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}", excp.Message);
                return 0;
            }
        }

        /// <summary>
        /// Personにセットしたとき、Departmentもセット
        /// </summary>
        /// <returns>判定</returns>
        private Boolean SetPerosonToDepartment()
        {
            IOMPersonInCharge ioMan = new IOMPersonInCharge();

            try
            {
                // 社員
                Int32 nWorkPersonCode = GetConstrPersonCode();
                // Returns true with no change when no person is selected, or when a department is
                // already chosen; the lookup runs only when a person is set and the department is
                // blank.
                if (nWorkPersonCode < 1)
                {
                    return true;
                }
                // 年度を取得
                Int32 nYearPeriod = GetTargetCount();
                // 部署
                if (GetDepartmentCode() > 0)
                {
                    return true;
                }

                StringBuilder builder = new StringBuilder();
                CommonMotions.CreateMan2DepInfoSQL(ref builder, nYearPeriod, nWorkPersonCode, DateTime.MinValue);
                ArrayList arrPerson = new ArrayList();
                // Returns false when the query fails or yields no row. In both cases the
                // department combo is left unchanged.
                if (!ioMan.ExecuteReader(builder.ToString(), ref arrPerson, true))
                {
                    return false;
                }
                if (arrPerson.Count < 1)
                {
                    return false;
                }

                object[] objPersons = (object[])arrPerson[0];
                PersonInChargeMaster PersonCharter = new PersonInChargeMaster();
                // As in SetLoginParametar, the department code is taken from the third column of
                // the first row.
                PersonCharter.DepartmentCode = CommonMotions.cnvInt(objPersons[2]);

                // The department is switched with its TextChanged handler detached, so the
                // department handler does not clear or reload the person list at this point.
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.SelectedValue = PersonCharter.DepartmentCode;
                nDepartmentPrevVal = PersonCharter.DepartmentCode;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
                // The person list is reloaded for the new department. Because a department is now
                // selected, SetcmbPersons keeps the current person code instead of resetting it to
                // 0.
                SetcmbPersons();

                return true;
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
                return false;
            }
            finally
            {
                ioMan.close();
                ioMan = null;
            }
        }

        /// <summary>
        /// Form見出しのセット
        /// </summary> 
        private void InitFormTitleSet()
        {
            try
            {
                // Only m_Labourkind equal to 1 shows the first title label; every other value
                // shows the second.
                if (m_Labourkind == 1)
                {
                    CombinedOrderLabel1.Visible = true;
                    CombinedOrderLabel2.Visible = false;
                }
                else
                {
                    CombinedOrderLabel1.Visible = false;
                    CombinedOrderLabel2.Visible = true;
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// Formスタイルのセット
        /// </summary> 
        private void InitFormStyleSet()
        {
            try
            {
                // This local name hides the dgvData field for the rest of the method, but it
                // refers to the same grid.
                DataGridViewEX dgvData = this.dgvData;

                // コンボボックス列の選択肢
                DataGridViewComboBoxColumn combo_sgn = (DataGridViewComboBoxColumn)dgvData.Columns[(Int32)DispColumn.KyoryokuUmu];
                // In both combo columns, key -1 maps to a blank entry, and 0 and 1 map to the two
                // choices. A cell value that matches none of these keys has no display text.
                combo_sgn.Items.Clear();
                combo_sgn.ValueMember = "Key";
                combo_sgn.DisplayMember = "Value";
                combo_sgn.Items.Add(new KeyValuePair<Int32, String>(-1, " "));
                combo_sgn.Items.Add(new KeyValuePair<Int32, String>(0, "×"));
                combo_sgn.Items.Add(new KeyValuePair<Int32, String>(1, "○"));

                DataGridViewComboBoxColumn combo_typ = (DataGridViewComboBoxColumn)dgvData.Columns[(Int32)DispColumn.LabourKind];
                combo_typ.Items.Clear();
                combo_typ.ValueMember = "Key";
                combo_typ.DisplayMember = "Value";
                combo_typ.Items.Add(new KeyValuePair<Int32, String>(-1, " "));
                combo_typ.Items.Add(new KeyValuePair<Int32, String>(0, "通常"));
                combo_typ.Items.Add(new KeyValuePair<Int32, String>(1, "手間"));

                // Cell設定
                dgvData.Columns[(Int32)DispColumn.SomuSeikyu].HeaderCell.Style.BackColor = HeaderColor[0];
                dgvData.Columns[(Int32)DispColumn.SomuKosoku].HeaderCell.Style.BackColor = HeaderColor[0];
                dgvData.Columns[(Int32)DispColumn.SomuKanamono].HeaderCell.Style.BackColor = HeaderColor[0];
                dgvData.Columns[(Int32)DispColumn.SomuSannhaiZei].HeaderCell.Style.BackColor = HeaderColor[0];

                dgvData.Columns[(Int32)DispColumn.KojiSeikyu].HeaderCell.Style.BackColor = HeaderColor[1];
                dgvData.Columns[(Int32)DispColumn.KojiNebiki].HeaderCell.Style.BackColor = HeaderColor[1];
                dgvData.Columns[(Int32)DispColumn.KojiSousai].HeaderCell.Style.BackColor = HeaderColor[1];
                dgvData.Columns[(Int32)DispColumn.KojiKosoku].HeaderCell.Style.BackColor = HeaderColor[1];
                dgvData.Columns[(Int32)DispColumn.KojiKanamono].HeaderCell.Style.BackColor = HeaderColor[1];
                dgvData.Columns[(Int32)DispColumn.KojiSannhaiZei].HeaderCell.Style.BackColor = HeaderColor[1];
                dgvData.Columns[(Int32)DispColumn.KyoryokuUmu].HeaderCell.Style.BackColor = HeaderColor[1];

                /* 文字の表現方法を変更 */
                dgvData.Columns[(Int32)DispColumn.No].HeaderCell.Style.Font = new Font("ＭＳ 明朝",
                                                                                      9.75F,
                                                                                      (FontStyle.Bold),
                                                                                      GraphicsUnit.Point,
                                                                                      ((Byte)(128)));

                // The Period column header is switched between period and year wording, depending
                // on how CommonMotions counts years.
                if (CommonMotions.BasePeriodYear())
                {
                    dgvData.Columns[(Int32)DispColumn.Period].HeaderText = "期";
                }
                else
                {
                    dgvData.Columns[(Int32)DispColumn.Period].HeaderText = "年";
                }

                dgvData.Columns[(Int32)DispColumn.JikaiKurikosi].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.KyoryokuKin].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.KyoryokuKinRitu].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.OrderSend].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.OrderReceipt].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.YosanSho].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.OverValue].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.TantoShoninCode].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.TantoShonin].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.TantoDate].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.TantoDepCode].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.Shonin1Code].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.Shonin1].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.Shonin1Date].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.Shonin1Authority].ReadOnly = true;
                dgvData.Columns[(Int32)DispColumn.Shonin1Order].ReadOnly = true;

                // DataGridView_ReadOnlyChange is called after every ReadOnly flag above has been
                // set, so it works on the final read-only state of the columns.
                DataGridView_ReadOnlyChange(dgvData);

                // Freezing a column in a DataGridView also freezes every column displayed to its
                // left, so everything up to SomuSeikyu stays in view while scrolling horizontally.
                dgvData.Columns[(Int32)DispColumn.SomuSeikyu].Frozen = true;

                // 行ヘッダー右の「▲」表示を消す
                foreach (DataGridViewColumn col in dgvData.Columns)
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
        }

        /// <summary>
        /// 入力期間の取得
        /// </summary>
        /// <param name="CurYearMonth"></param>
        private void GetEntryFromTo(Int32 CurYearMonth)
        {
            IOClosingDateOfMonth ioClos = new IOClosingDateOfMonth();
            Boolean bErrFlag = false;

            try
            {
                // The labels are cleared and their colour is reset first, so a failed lookup never
                // leaves the period of a previously selected month on screen.
                lblEntryDateFrom.Text = string.Empty;
                lblEntryDateTo.Text = string.Empty;

                // 入力期間BackColorを変更
                CommonMotions.chgBackColor(lblEntryDateFrom, true, false);
                CommonMotions.chgBackColor(lblEntryDateTo, true, false);

                // SQL作成
                StringBuilder builder = new StringBuilder();
                builder.Append(ioClos.CreatePrimarykeyString(CurYearMonth, -1));
                // The record is narrowed by SeqNo, set to the current m_Labourkind, so each labour
                // kind keeps its own entry period for the month.
                builder.AppendFormat(" And SeqNo = {0}", this.m_Labourkind);

                ClosingDateOfMonth CloseDat = new ClosingDateOfMonth();
                if (!ioClos.SelectAction(builder.ToString(), ref CloseDat, true))
                {
                    CommonMotions.chgBackColor(lblEntryDateFrom, false, false);
                    CommonMotions.chgBackColor(lblEntryDateTo, false, false);

                    bErrFlag = true;
                    return;
                }

                // A StartDate or CompDate whose date equals DateTime.MinValue counts as not set:
                // that label is marked by colour and an error is flagged, while the other date can
                // still be shown.
                if (CloseDat.StartDate.Date == DateTime.MinValue.Date)
                {
                    CommonMotions.chgBackColor(lblEntryDateFrom, false, false);
                    bErrFlag = true;
                }
                else
                {
                    lblEntryDateFrom.Text = CloseDat.StartDate.ToShortDateString();
                }

                if (CloseDat.CompDate.Date == DateTime.MinValue.Date)
                {
                    CommonMotions.chgBackColor(lblEntryDateTo, false, false);
                    bErrFlag = true;
                }
                else
                {
                    lblEntryDateTo.Text = CloseDat.CompDate.ToShortDateString();
                }
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
            }
            finally
            {
                ioClos.close();
                ioClos = null;

                // The message is shown in finally, after the reader is closed, so it also appears
                // after the early return for a missing record. An exception thrown before the flag
                // is set shows no message.
                if (bErrFlag == true)
                {
                    MessageBox.Show("入力期間を設定してください", "期間設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 対象月Cmb初期化
        /// </summary>
        /// <returns></returns>
        private Boolean LoadTargetMonth()
        {
            IOBillingData ioBill = new IOBillingData();
            try
            {
                Int32 CurYearMonth = GetCurrentData();

                List<KeyValuePair<int, string>> souce = new List<KeyValuePair<int, string>> { };
                // The current month from GetCurrentData is always the first entry, even if no
                // billing data exists for it; labels have the form year年MM月, with the month padded
                // to two digits.
                souce.Add(new KeyValuePair<int, string>(CurYearMonth, string.Format("{0}年{1}月", CommonMotions.cnvTruncate(CurYearMonth / 100), (CurYearMonth % 100).ToString("00"))));
                ArrayList arrBills = new ArrayList();
                StringBuilder builder = new StringBuilder();
                builder.Append("Select Bdd.TargetDate");
                builder.Append(" From billingdatadetail as Bdd");
                builder.Append("      Left Join SubContractorMaster as Scm");
                builder.Append("            On Bdd.CompanyCode = Scm.CompanyCode");
                // The labour-kind condition sits in the ON clause of a left join, so it does not
                // remove detail rows; every TargetDate with DELETEFLG 0 is listed.
                builder.AppendFormat("      And Scm.Labourkind = {0}", this.m_Labourkind);
                builder.Append(" Where Bdd.DELETEFLG = 0");
                builder.Append(" Group By Bdd.TargetDate");
                builder.Append(" Order By Bdd.TargetDate desc");

                // 要求書データの読み込み
                if (!ioBill.ExecuteReader(builder.ToString(), ref arrBills, true))
                {
                    // If the query fails, the method returns false before the combo is changed,
                    // and GetEntryFromTo is not called.
                    return false;
                }
                Int32 nYear;
                foreach (Object[] val in arrBills)
                {
                    nYear = CommonMotions.cnvInt((val as Object[])[0]);
                    // The current month is skipped here because it was already added first; Group
                    // By already makes the other dates distinct, and they come out newest first.
                    if (nYear != CurYearMonth)
                    {
                        souce.Add(new KeyValuePair<int, string>(nYear, string.Format("{0}年{1}月", CommonMotions.cnvTruncate(nYear / 100), (nYear % 100).ToString("00"))));
                    }
                }

                /* 対象月変更 対応 */
                cmbTargetMonth.TextChanged -= new EventHandler(cmbTargetMonth_TextChanged);
                cmbTargetMonth.DataSource = null;
                ComboBoxAction.InitDataSetCombBox(this.cmbTargetMonth, souce, false);
                /* 一番上を参照する */
                cmbTargetMonth.SelectedIndex = 0;
                cmbTargetMonth.TextChanged += new EventHandler(cmbTargetMonth_TextChanged);

                // The entry period is looked up for the current month, which is the entry now
                // selected at index 0.
                GetEntryFromTo(CurYearMonth);
                return true;
            }
            catch (Exception excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), excp.Message);
                return false;
            }
            finally
            {
                ioBill.close();
                ioBill = null;
            }
        }
        #endregion
    }
}
