/*
 * Validates the rows of the daily report's grids, and deletes, navigates and edits the report
 * shown on the form. Each row check reads cells by column index and colours every checked cell
 * through CommonMotions.chgBackColor. It combines the cell results with &= so that all bad cells
 * in a row are marked at once, and it reports a failing row through ErrorRow. DataRemoveProcess
 * opens one connection and transaction per table, runs six delete helpers in a fixed order and
 * commits only when all of them succeed. Navigation queries a report date for the current
 * construction and person, sets the date picker and reloads the data. The dialog handlers write
 * picked codes and names into grid cells and set m_bChengeAns, which a successful delete clears.
 */
using log4net;
using ProcessManagement.Common;
using ProcessManagement.Forms.Master;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.DataModel;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DB.IOAccess;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmDRConstruction : Form
    {
        #region Chk

        #region チェック(データ入力)

        /// <summary>
        /// 各種詳細データチェック
        /// </summary>
        /// <param name="wrkRow"></param>
        /// <param name="ErrorRow"></param>
        /// <returns>True:OK,False:NG</returns>
        bool DailyDataDetailCheck(DataGridViewRow wrkRow, ref int ErrorRow)
        {
            // Checks one detail row. If FeildEmptyCheck reports its four text cells as empty, the
            // row is accepted untouched; otherwise each cell is checked and coloured. Any
            // exception is logged and counted as a failed row.
            try
            {
                //入力チェック(必須項目)
                string sVal = CommonMotions.cnvString(wrkRow.Cells[(int)DRDataIndex.Grid1JobName].Value);
                string sVal2 = CommonMotions.cnvString(wrkRow.Cells[(int)DRDataIndex.Grid1Constructor].Value);
                string sVal3 = CommonMotions.cnvString(wrkRow.Cells[(int)DRDataIndex.Grid1ConTelNum].Value);
                string sVal4 = CommonMotions.cnvString(wrkRow.Cells[(int)DRDataIndex.Grid1Remarks].Value);

                // When FeildEmptyCheck reports true, the row is accepted at once and none of its
                // cells is recoloured, so colours left by an earlier check stay as they were.
                if (FeildEmptyCheck(new string[] { sVal, sVal2, sVal3, sVal4 }))
                {
                    return true;
                }

                // bCheck keeps the row result and bCheckLine the result of one cell. Every check
                // still runs after a failure, so that every bad cell gets coloured rather than
                // only the first.
                bool bCheck = true;			//入力チェック結果
                bool bCheckLine = true;     //条件毎の入力チェック

                //建産協番号
                if (sVal2.Length > 0)
                {
                    //文字数チェック(100)=NG
                    bCheckLine = CommonMotions.chkStringLength(sVal2, 100, true);
                    // The constructor cell is checked only when it holds text, so an empty one
                    // keeps its colour and does not fail the row.
                    CommonMotions.chgBackColor(wrkRow.Cells[(int)DRDataIndex.Grid1Constructor], bCheckLine);

                    bCheck &= bCheckLine;
                }

                //入場者氏名
                bCheckLine = CommonMotions.chkStringLength(sVal3, 100, false);
                // Unlike the constructor cell, this cell and the remarks cell below are always
                // checked, with false as the last chkStringLength argument.
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRDataIndex.Grid1ConTelNum], bCheckLine);
                bCheck &= bCheckLine;

                //でんわ番号
                bCheckLine = CommonMotions.chkStringLength(sVal4, 100, false);
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRDataIndex.Grid1Remarks], bCheckLine);
                bCheck &= bCheckLine;

                #region "人数・出来高・残土"
                //人数チェック
                bCheckLine = CommonMotions.chkNumeric(wrkRow.Cells[(int)DRDataIndex.Grid1Personnel].Value, false);
                // The personnel cell must pass chkNumeric, and its cnvTruncate result may not
                // exceed 999. For example, 1000 fails and is coloured, while 999 passes.
                if (bCheckLine)
                {
                    if (CommonMotions.cnvTruncate(CommonMotions.cnvDouble(wrkRow.Cells[(int)DRDataIndex.Grid1Personnel].Value)) > 999)
                    {
                        bCheckLine = false;
                    }
                }
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRDataIndex.Grid1Personnel], bCheckLine);
                bCheck &= bCheckLine;

                //出来高チェック
                bCheckLine = CommonMotions.chkNumeric(wrkRow.Cells[(int)DRDataIndex.Grid1Achievement].Value, false);
                if (bCheckLine)
                {
                    // Same pattern with a higher ceiling: an achievement of 9999 passes and 10000
                    // fails.
                    if (CommonMotions.cnvTruncate(CommonMotions.cnvDouble(wrkRow.Cells[(int)DRDataIndex.Grid1Achievement].Value)) > 9999)
                    {
                        bCheckLine = false;
                    }
                }
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRDataIndex.Grid1Achievement], bCheckLine);
                bCheck &= bCheckLine;

                //残土チェック
                bCheckLine = CommonMotions.chkNumeric(wrkRow.Cells[(int)DRDataIndex.Grid1Remainder].Value, false);
                if (bCheckLine)
                {
                    // The remainder uses the same 999 ceiling as the personnel cell.
                    if (CommonMotions.cnvTruncate(CommonMotions.cnvDouble(wrkRow.Cells[(int)DRDataIndex.Grid1Remainder].Value)) > 999)
                    {
                        bCheckLine = false;
                    }
                }

                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRDataIndex.Grid1Remainder], bCheckLine);
                bCheck &= bCheckLine;

                if (!bCheck)
                {
                    // ErrorRow is written only on failure. After a loop over rows it therefore
                    // holds the index of the last failing row, and passing rows leave it
                    // unchanged.
                    ErrorRow = wrkRow.Index;
                }
                #endregion


                return bCheck;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception makes the row count as failed; cells coloured before the exception
                // keep their colours.
                return false;
            }
        }

        /// <summary>
        /// 車両データチェック
        /// </summary>
        /// <param name="wrkRow"></param>
        /// <param name="ErrorRow"></param>
        /// <returns>True:OK,False:NG</returns>
        bool DailyDataVehiclesCheck(DataGridViewRow wrkRow, ref int ErrorRow)
        {
            // Checks one vehicle row. The machine name, company and work cells must pass
            // chkStringLength, and the optional type cell is checked only when filled. Both
            // working-time cells must parse as times on the report date.
            try
            {
                //入力チェック(必須項目)
                string sVal = CommonMotions.cnvString(wrkRow.Cells[(int)DRVehicles.Grid3CarName].Value);
                string sVal2 = CommonMotions.cnvString(wrkRow.Cells[(int)DRVehicles.Grid3Parkinglocation].Value);
                string sVal3 = CommonMotions.cnvString(wrkRow.Cells[(int)DRVehicles.Grid3Constructor].Value);

                // If FeildEmptyCheck reports the three required cells as empty, the row is treated
                // as unused and accepted; the type and time cells are not looked at then.
                if (FeildEmptyCheck(new string[] { sVal, sVal2, sVal3 }))
                {
                    return true;
                }

                bool bCheck = true;			//入力チェック結果
                bool bCheckLine = true;     //条件毎の入力チェック

                //使用機械名
                bCheckLine = CommonMotions.chkStringLength(sVal, 100, true);
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRVehicles.Grid3CarName], bCheckLine);
                bCheck &= bCheckLine;


                //占有位置
                bCheckLine = true;
                // The type cell is optional. Empty text leaves bCheckLine true, which also colours
                // the cell as passing.
                string opt = CommonMotions.cnvString(wrkRow.Cells[(int)DRVehicles.Grid3CarType].Value);
                if (opt.Length != 0)
                {
                    bCheckLine = CommonMotions.chkStringLength(opt, 100, true);
                }
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRVehicles.Grid3CarType], bCheckLine);
                bCheck &= bCheckLine;

                //会社名
                bCheckLine = CommonMotions.chkStringLength(sVal2, 100, true);
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRVehicles.Grid3Parkinglocation], bCheckLine);
                bCheck &= bCheckLine;

                //作業内容
                bCheckLine = CommonMotions.chkStringLength(sVal3, 100, true);
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRVehicles.Grid3Constructor], bCheckLine);
                bCheck &= bCheckLine;

                // Both time cells are validated against the date from GetTargetToday. A time such
                // as 08:30 is parsed as that date's short date string, a space, and 08:30.
                DateTime dtWork = GetTargetToday();

                //機械稼動（着）チェック
                bCheckLine = true;
                string sTime = CommonMotions.cnvString(wrkRow.Cells[(int)DRVehicles.Grid3WorkingtimeS].Value);
                // Here, cnvDate returning DateTime.MinValue is what marks the combined text as
                // unparsable.
                if (CommonMotions.cnvDate(dtWork.ToShortDateString() + " " + sTime) == DateTime.MinValue)
                {
                    bCheckLine = false;
                }
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRVehicles.Grid3WorkingtimeS], bCheckLine);
                bCheck &= bCheckLine;

                //機械稼動（離）チェック
                bCheckLine = true;
                sTime = CommonMotions.cnvString(wrkRow.Cells[(int)DRVehicles.Grid3WorkingtimeE].Value);
                // The end time goes through the same parse on its own, independently of the start
                // time.
                if (CommonMotions.cnvDate(dtWork.ToShortDateString() + " " + sTime) == DateTime.MinValue)
                {
                    bCheckLine = false;
                }
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRVehicles.Grid3WorkingtimeE], bCheckLine);
                bCheck &= bCheckLine;

                if (!bCheck)
                {
                    // As in the other row checks, only a failing row writes its index.
                    ErrorRow = wrkRow.Index;
                }

                return bCheck;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// メーカーデータチェック
        /// </summary>
        /// <param name="wrkRow"></param>
        /// <param name="ErrorRow"></param>
        /// <returns>True:OK,False:NG</returns>
        bool DailyDataMaterialsCheck(DataGridViewRow wrkRow, ref int ErrorRow)
        {
            // Checks one materials row. The maker name and item cells go through chkStringLength
            // with a limit of 100, and the three remark cells are checked only when they hold
            // text.
            try
            {
                //入力チェック(必須項目)
                string sVal = CommonMotions.cnvString(wrkRow.Cells[(int)DRMaterials.Grid4MakerName].Value);
                string sVal2 = CommonMotions.cnvString(wrkRow.Cells[(int)DRMaterials.Grid4WorkContent].Value);

                // The row counts as unused, and passes, when FeildEmptyCheck reports both required
                // cells as empty, even if remark cells hold text.
                if (FeildEmptyCheck(new string[] { sVal, sVal2 }))
                {
                    return true;
                }

                bool bCheck = true;             //入力チェック結果
                bool bCheckLine = true;         //条件毎の入力チェック

                //メーカー名
                bCheckLine = CommonMotions.chkStringLength(sVal, 100, true);
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRMaterials.Grid4MakerName], bCheckLine);
                bCheck &= bCheckLine;

                //品名
                bCheckLine = CommonMotions.chkStringLength(sVal2, 100, true);
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRMaterials.Grid4WorkContent], bCheckLine);
                bCheck &= bCheckLine;

                //会社名
                bCheckLine = true;
                // sVal is reused for each remark cell. An empty remark keeps bCheckLine true, so
                // its cell is coloured as passing.
                sVal = CommonMotions.cnvString(wrkRow.Cells[(int)DRMaterials.Grid4Remark].Value);
                if (sVal.Length != 0)
                {
                    bCheckLine = CommonMotions.chkStringLength(sVal, 100, true);
                }
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRMaterials.Grid4Remark], bCheckLine);
                bCheck &= bCheckLine;

                //作業内容
                bCheckLine = true;
                sVal = CommonMotions.cnvString(wrkRow.Cells[(int)DRMaterials.Grid4Remark2].Value);
                if (sVal.Length != 0)
                {
                    bCheckLine = CommonMotions.chkStringLength(sVal, 100, true);
                }
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRMaterials.Grid4Remark2], bCheckLine);
                bCheck &= bCheckLine;

                //作業時間
                bCheckLine = true;
                sVal = CommonMotions.cnvString(wrkRow.Cells[(int)DRMaterials.Grid4Remark3].Value);
                if (sVal.Length != 0)
                {
                    bCheckLine = CommonMotions.chkStringLength(sVal, 100, true);
                }
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRMaterials.Grid4Remark3], bCheckLine);
                bCheck &= bCheckLine;


                if (!bCheck)
                {
                    ErrorRow = wrkRow.Index;
                }

                return bCheck;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 外部データチェック
        /// </summary>
        /// <param name="wrkRow"></param>
        /// <param name="ErrorRow"></param>
        /// <returns>True:OK,False:NG</returns>
        bool DailyDataSubcontractorsCheck(DataGridViewRow wrkRow, ref int ErrorRow)
        {
            // Checks one subcontractor row. The company name goes through chkStringLength with a
            // limit of 100 and the worker cell with a limit of 200.
            try
            {
                //入力チェック(必須項目)
                string sVal = CommonMotions.cnvString(wrkRow.Cells[(int)DRSubcontractors.Grid4CompanyName].Value);
                string sVal2 = CommonMotions.cnvString(wrkRow.Cells[(int)DRSubcontractors.Grid4ServicesPosition].Value);

                // If FeildEmptyCheck reports both cells as empty, the row passes without being
                // recoloured.
                if (FeildEmptyCheck(new string[] { sVal, sVal2 }))
                {
                    return true;
                }

                bool bCheck = true;             //入力チェック結果
                bool bCheckLine = true;         //条件毎の入力チェック

                //会社名
                bCheckLine = CommonMotions.chkStringLength(sVal, 100, true);
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRSubcontractors.Grid4CompanyName], bCheckLine);
                bCheck &= bCheckLine;

                //従事者名
                bCheckLine = CommonMotions.chkStringLength(sVal2, 200, true);
                CommonMotions.chgBackColor(wrkRow.Cells[(int)DRSubcontractors.Grid4ServicesPosition], bCheckLine);
                bCheck &= bCheckLine;

                if (!bCheck)
                {
                    ErrorRow = wrkRow.Index;
                }

                return bCheck;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// フィールドデータチェック
        /// </summary>
        /// <param name="wrkRow"></param>
        /// <param name="ErrorRow"></param>
        /// <param name="bDailyDataField"></param>
        /// <returns>True:OK,False:NG</returns>
        bool DailyDataFieldCheck(DataGridViewRow wrkRow, ref int ErrorRow, ref bool[] bDailyDataField)
        {
            // Checks one free-text field row and records which block of rows has content.
            // bDailyDataField is only ever set to true here, so the caller must supply an array of
            // at least four elements and clear it before a pass over the rows.
            try
            {
                //入力チェック(必須項目)
                bool bCheck = true;             //入力チェック結果
                bool bCheckLine = true;         //条件毎の入力チェック

                int iRow = wrkRow.Index;                                          //チェック時の行

                // Columns are addressed by number: 2 holds the registration date and 3 the
                // description.
                string sVal = CommonMotions.cnvString(wrkRow.Cells[2].Value);    //登録日付
                string sVal2 = CommonMotions.cnvString(wrkRow.Cells[3].Value);   //内容説明

                // セルの背景色をリセット
                CommonMotions.chgBackColor(wrkRow.Cells[2], bCheckLine);
                CommonMotions.chgBackColor(wrkRow.Cells[3], bCheckLine);

                // Both cells were coloured as passing just above. A row whose date and description
                // are both empty is therefore accepted with any earlier error colour removed.
                if (sVal.Length == 0 && sVal2.Length == 0)
                {
                    return true;
                }

                //登録日付
                if (sVal.Length != 0)
                {
                    // A date is optional, but when present it must pass chkDate.
                    bCheckLine = CommonMotions.chkDate(sVal);
                    CommonMotions.chgBackColor(wrkRow.Cells[2], bCheckLine);
                    bCheck &= bCheckLine;
                }

                //内容説明
                bCheckLine = CommonMotions.chkStringLength(sVal2, 200, true);
                CommonMotions.chgBackColor(wrkRow.Cells[3], bCheckLine);
                bCheck &= bCheckLine;

                // 行ごとのフィールドのチェック
                if (0 <= iRow && iRow < 3)
                {
                    // Rows are grouped three at a time into the four flags: rows 0–2 set flag 0,
                    // 3–5 flag 1, 6–8 flag 2 and 9–11 flag 3. For example, row 7 with a
                    // description sets bDailyDataField[2]. Rows from 12 on set no flag, and a date
                    // alone never sets one.
                    if (sVal2.Length != 0)
                    {
                        bDailyDataField[0] = true;
                    }
                }
                else if (3 <= iRow && iRow < 6)
                {
                    if (sVal2.Length != 0)
                    {
                        bDailyDataField[1] = true;
                    }
                }
                else if (6 <= iRow && iRow < 9)
                {
                    if (sVal2.Length != 0)
                    {
                        bDailyDataField[2] = true;
                    }
                }
                else if (9 <= iRow && iRow < 12)
                {
                    if (sVal2.Length != 0)
                    {
                        bDailyDataField[3] = true;
                    }
                }

                // The flag is set even when the row fails its checks, since it depends only on the
                // description being non-empty.
                return bCheck;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }


        #endregion
        #endregion
        #region "各種データ削除処理"


        /// <summary>
        /// 各種データ削除処理
        /// </summary>
        /// <returns></returns>
        bool DataRemoveProcess()
        {
            // Deletes every part of the report shown, as picked by m_PersonCode, the target date
            // and m_ConstructionCode, after two confirmations. Each table gets its own IO object,
            // connection and transaction.
            IODailyDataConstruction ConstrctDB = new IODailyDataConstruction();
            IODailyDataDetail DetailDB = new IODailyDataDetail();
            IODailyDataVehicles VehiclesDB = new IODailyDataVehicles();
            IODailyDataMaterials MaterialsDB = new IODailyDataMaterials();
            IODailyDataSubcontractors SubcontractorsDB = new IODailyDataSubcontractors();
            IODailyDataField fieldDB = new IODailyDataField();

            try
            {

                // Both confirmations must be answered Yes. Any other answer returns false before
                // any connection is opened.
                if (MessageBox.Show("表示中のデータを削除します。",
                                    "削除確認",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk)
                                    != DialogResult.Yes)
                {
                    return false;
                }

                if (MessageBox.Show("「はい(Y)」を選択すると表示中の日報データは削除されます！！\n本当によろしいでしょうか？",
                                    "削除確認",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk)
                                    != DialogResult.Yes)
                {
                    return false;
                }

                // All six connections and transactions are opened before the first delete, so that
                // each helper works inside a transaction that can still be rolled back.
                ConstrctDB.connect();
                ConstrctDB.beginTran();
                DetailDB.connect();
                DetailDB.beginTran();
                VehiclesDB.connect();
                VehiclesDB.beginTran();
                MaterialsDB.connect();
                MaterialsDB.beginTran();
                SubcontractorsDB.connect();
                SubcontractorsDB.beginTran();
                fieldDB.connect();
                fieldDB.beginTran();

                // Deletes run on the parent table first, then detail, vehicles, materials,
                // subcontractors and field. When one fails, the transactions of that step and
                // every earlier step are rolled back and false is returned; the failing helper has
                // already shown its own message or logged its exception.
                if (!DailyDataDelete(ConstrctDB))
                {
                    ConstrctDB.rollback();
                    return false;
                }

                if (!DailyDataDetailDelete(DetailDB))
                {
                    ConstrctDB.rollback();
                    DetailDB.rollback();
                    return false;
                }

                if (!DailyDataVehiclesDelete(VehiclesDB))
                {
                    ConstrctDB.rollback();
                    DetailDB.rollback();
                    VehiclesDB.rollback();
                    return false;
                }

                if (!DailyDataMaterialsDelete(MaterialsDB))
                {
                    ConstrctDB.rollback();
                    DetailDB.rollback();
                    VehiclesDB.rollback();
                    MaterialsDB.rollback();
                    return false;
                }

                if (!DailyDataSubcontractorsDelete(SubcontractorsDB))
                {
                    ConstrctDB.rollback();
                    DetailDB.rollback();
                    VehiclesDB.rollback();
                    MaterialsDB.rollback();
                    SubcontractorsDB.rollback();
                    return false;
                }
                if (!DailyDataFieldDelete(fieldDB))
                {
                    ConstrctDB.rollback();
                    DetailDB.rollback();
                    VehiclesDB.rollback();
                    MaterialsDB.rollback();
                    SubcontractorsDB.rollback();
                    fieldDB.rollback();
                    return false;
                }
                // Commits happen only after all six helpers succeeded, in the same order the
                // deletes ran.
                ConstrctDB.commit();
                DetailDB.commit();
                VehiclesDB.commit();
                MaterialsDB.commit();
                SubcontractorsDB.commit();
                fieldDB.commit();

                // Clears m_bChengeAns, which the grid dialogs set after writing picked values into
                // cells.
                m_bChengeAns = false;

                return true;

            }
            catch (Exception ex)
            {
                // Exceptions, including those from connect, beginTran or commit, are logged and
                // reported as false without a message box.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Every IO object is closed here on each path, including cancelled confirmations
                // and exceptions.
                ConstrctDB.close();
                ConstrctDB = null;
                DetailDB.close();
                DetailDB = null;
                VehiclesDB.close();
                VehiclesDB = null;
                MaterialsDB.close();
                MaterialsDB = null;
                SubcontractorsDB.close();
                SubcontractorsDB = null;
                fieldDB.close();
                fieldDB = null;
            }
        }

        /// <summary>
        /// 日報データ削除
        /// </summary>
        /// <returns></returns>
        bool DailyDataDelete(IODailyDataConstruction ReportDB)
        {

            // Looks up the parent report row by its key before deleting. A failed lookup or delete
            // shows a message and returns false, so that DataRemoveProcess rolls back.
            try
            {
                string sProKey = "";
                DateTime dtWork = GetTargetToday();

                // Every delete helper builds its key from m_PersonCode, the GetTargetToday date
                // and m_ConstructionCode, so all six work on the same report.
                sProKey = ReportDB.CreatePrimarykeyString(m_PersonCode, dtWork, m_ConstructionCode);
                List<DailyDataConstruction> listData = new List<DailyDataConstruction>();

                bool bRet = ReportDB.SelectAction(sProKey, ref listData);

                if (!bRet)
                {
                    MessageBox.Show("日報データ：削除確認に失敗しました。",
                                    "削除エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                // Finding no rows counts as success, so a report that was never saved does not
                // stop the later helpers.
                if (listData.Count == 0)
                {
                    //データなし＝存在しないと判断し成功にする
                    return true;
                }

                // DeleteAction is given the same key that the lookup used.
                bRet = ReportDB.DeleteAction(sProKey);

                if (!bRet)
                {
                    MessageBox.Show("日報データ：削除に失敗しました。",
                                    "削除エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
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
        /// 日報明細データ削除
        /// </summary>
        /// <returns></returns>
        bool DailyDataDetailDelete(IODailyDataDetail DetailDB)
        {

            // Same select-then-delete flow as DailyDataDelete, applied to the detail rows with
            // their own messages.
            try
            {
                string sProKey = "";
                DateTime dtWork = GetTargetToday();

                // Child-table keys take a fourth argument, which all five child helpers pass as 0.
                sProKey = DetailDB.CreatePrimarykeyString(m_PersonCode, dtWork, m_ConstructionCode, 0);
                List<DailyDataDetail> listData = new List<DailyDataDetail>();

                bool bRet = DetailDB.SelectAction(sProKey, ref listData);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(明細)：削除確認に失敗しました。",
                                    "削除エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                if (listData.Count == 0)
                {
                    //データなし＝存在しないと判断し成功にする
                    return true;
                }

                bRet = DetailDB.DeleteAction(sProKey);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(明細)：削除に失敗しました。",
                                     "削除エラー",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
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
        /// 日報車両データ削除
        /// </summary>
        /// <returns></returns>
        bool DailyDataVehiclesDelete(IODailyDataVehicles VehiclesDB)
        {

            // Same select-then-delete flow for vehicle rows; an empty lookup counts as success.
            try
            {
                string sProKey = "";
                DateTime dtWork = GetTargetToday();

                sProKey = VehiclesDB.CreatePrimarykeyString(m_PersonCode, dtWork, m_ConstructionCode, 0);
                List<DailyDataVehicles> listData = new List<DailyDataVehicles>();

                bool bRet = VehiclesDB.SelectAction(sProKey, ref listData);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(車両)：削除確認に失敗しました。",
                                    "削除エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                if (listData.Count == 0)
                {
                    //データなし＝存在しないと判断し成功にする
                    return true;
                }

                bRet = VehiclesDB.DeleteAction(sProKey);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(車両)：削除に失敗しました。",
                                     "削除エラー",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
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
        /// 日報メーカーデータ削除
        /// </summary>
        /// <returns></returns>
        bool DailyDataMaterialsDelete(IODailyDataMaterials MaterialsDB)
        {

            // Removes the materials rows for the report key. A failed lookup or delete shows a
            // message and returns false, and an empty lookup returns true.
            try
            {
                string sProKey = "";
                DateTime dtWork = GetTargetToday();

                sProKey = MaterialsDB.CreatePrimarykeyString(m_PersonCode, dtWork, m_ConstructionCode, 0);
                MaterialsDB.DeleteAction(sProKey);

                List<DailyDataMaterials> listData = new List<DailyDataMaterials>();

                bool bRet = MaterialsDB.SelectAction(sProKey, ref listData);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(車両)：削除確認に失敗しました。",
                                    "削除エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                if (listData.Count == 0)
                {
                    //データなし＝存在しないと判断し成功にする
                    return true;
                }

                bRet = MaterialsDB.DeleteAction(sProKey);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(車両)：削除に失敗しました。",
                                     "削除エラー",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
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
        /// 日報外部作業員データ削除
        /// </summary>
        /// <returns></returns>
        bool DailyDataSubcontractorsDelete(IODailyDataSubcontractors SubcontractorsDB)
        {

            // Removes the subcontractor rows for the report key, with the same message and return
            // rules as the materials helper.
            try
            {
                string sProKey = "";
                DateTime dtWork = GetTargetToday();

                sProKey = SubcontractorsDB.CreatePrimarykeyString(m_PersonCode, dtWork, m_ConstructionCode, 0);
                SubcontractorsDB.DeleteAction(sProKey);
                List<DailyDataSubcontractors> listData = new List<DailyDataSubcontractors>();

                bool bRet = SubcontractorsDB.SelectAction(sProKey, ref listData);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(車両)：削除確認に失敗しました。",
                                    "削除エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                if (listData.Count == 0)
                {
                    //データなし＝存在しないと判断し成功にする
                    return true;
                }

                bRet = SubcontractorsDB.DeleteAction(sProKey);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(車両)：削除に失敗しました。",
                                     "削除エラー",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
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

        bool DailyDataFieldDelete(IODailyDataField FieldDB)
        {

            // Removes the field rows for the report key. Like the other helpers, it returns true
            // when the lookup finds no rows.
            try
            {
                string sProKey = "";
                DateTime dtWork = this.GetTargetToday();

                sProKey = FieldDB.CreatePrimarykeyString(m_PersonCode, dtWork, m_ConstructionCode, 0);
                FieldDB.DeleteAction(sProKey);
                List<DailyDataField> listData = new List<DailyDataField>();

                bool bRet = FieldDB.SelectAction(sProKey, ref listData);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(車両)：削除確認に失敗しました。",
                                    "削除エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                if (listData.Count == 0)
                {
                    return true;
                }

                bRet = FieldDB.DeleteAction(sProKey);

                if (!bRet)
                {
                    MessageBox.Show("日報データ(車両)：削除に失敗しました。",
                                     "削除エラー",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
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
        #endregion
        #region 各種処理
        /// <summary>
        /// 表示モードによるコントロール制御
        /// </summary>
        /// <remarks></remarks>
        void SeeModeLock()
        {
            // Puts the form into view-only mode. The control at m_DspControl[3] is disabled, every
            // grid in m_DgvArray becomes read-only, and the entry, delete, line add, line delete
            // and calendar buttons are hidden.
            try
            {
                //画像ボタン無効
                m_DspControl[3].Enabled = false;

                //グリッド制御(ReadOnly)
                foreach (DataGridViewEX grd in m_DgvArray)
                {
                    grd.ReadOnly = true;
                }

                //データ追加ボタン削除
                btnDataEntry.Visible = false;
                //明細削除ボタン削除
                btnDataDelete.Visible = false;
                //明細追加ボタン削除
                btnLineAdd.Visible = false;
                //明細削除ボタン削除
                btnLineDel.Visible = false;
                //カレンダーボタン削除
                btnDispCalender.Visible = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 前/次/最新/初回日報確認
        /// </summary>
        /// <param name="ReadPoint"></param>
        /// <returns></returns>
        /// <remarks>First=0,Prev=1,Next=2,Last=3</remarks>
        DateTime GetFPNDataDate(int ReadPoint)
        {
            // Returns the date of the first, previous, next or last report for the current
            // construction and person. The date picker value is the pivot for previous and next,
            // and DateTime.Now is returned when the query fails or throws.
            DateTime rDate = DateTime.Now;
            IODailyDataConstruction ReportDB = new IODailyDataConstruction();

            try
            {
                StringBuilder sbSQL = new StringBuilder();

                // First and Next take the MIN and Prev and Last the MAX, so Next is the earliest
                // date after the picker and Prev the latest date before it. For example, with
                // reports on the 3rd, 10th and 17th and the picker on the 10th, Prev gives the
                // 3rd, Next the 17th, First the 3rd and Last the 17th.
                switch (ReadPoint)
                {
                    case 0:
                    case 2:
                        sbSQL.Append("SELECT MIN(DAILYDATADATE) FROM DAILYDATACONSTRUCTION");
                        break;

                    case 1:
                    case 3:
                        sbSQL.Append("SELECT MAX(DAILYDATADATE) FROM DAILYDATACONSTRUCTION");
                        break;
                }
                // Only reports of the current m_ConstructionCode and m_PersonCode are considered.
                sbSQL.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                sbSQL.AppendFormat(" And PersonCode = {0}", m_PersonCode);

                switch (ReadPoint)
                {
                    case 1:
                        // The picker date is formatted with ToShortDateString and parsed by
                        // STR_TO_DATE with a year/month/day pattern. DATE() drops the time part of
                        // the stored value before the comparison.
                        sbSQL.AppendFormat(" AND DATE(DAILYDATADATE) < STR_TO_DATE('{0}','%Y/%m/%d')", dTPCreateDate.Value.ToShortDateString());
                        break;

                    case 2:
                        sbSQL.AppendFormat(" AND DATE(DAILYDATADATE) > STR_TO_DATE('{0}','%Y/%m/%d')", dTPCreateDate.Value.ToShortDateString());
                        break;
                }
                ArrayList reader = new ArrayList();

                // Only the first column of the first returned row is read. With no matching report
                // the MIN or MAX is NULL, and whatever date cnvDate makes of it is what
                // GetPrevNextData receives.
                if (ReportDB.ExecuteReader(sbSQL.ToString(), ref reader, true))
                {
                    rDate = CommonMotions.cnvDate(((object[])(reader[0]))[0]);
                }

                // On failure rDate still holds the DateTime.Now taken on entry. That value is not
                // later than the Now compared in GetPrevNextData, so a failed lookup moves the
                // form to the current date.
                return rDate;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return rDate;
            }
            finally
            {
                ReportDB.close();
                ReportDB = null;
            }
        }
        /// <summary>
        /// 前/次/最新/初回日報読み込み処理
        /// </summary>
        /// <param name="ReadPoint"></param>
        /// <remarks>First=0,Prev=1,Next=2,Last=3</remarks>
        void GetPrevNextData(int ReadPoint = 0)
        {
            try
            {
                // Moves the form to the report chosen by ReadPoint and reloads everything through
                // DataLoadAll.
                DateTime dtGetDate = GetFPNDataDate(ReadPoint);
                // A date later than the current moment leaves the picker and the loaded data
                // unchanged.
                if (dtGetDate > DateTime.Now)
                {
                    return;
                }
                // The minimum and maximum dates are replaced by today before the picker is set.
                if (dtGetDate.Date == DateTime.MinValue.Date)
                {
                    dtGetDate = DateTime.Today;
                }
                if (dtGetDate.Date == DateTime.MaxValue.Date)
                {
                    dtGetDate = DateTime.Today;
                }
                this.dTPCreateDate.Value = dtGetDate;
                DataLoadAll();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>初期化に統合可</remarks>
        void CellDoubleClickGrid1(DataGridViewEX sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A double-click on column 2 opens the job category dialog and one on column 4 the
                // subcontractor dialog; other columns do nothing.
                switch (e.ColumnIndex)
                {
                    case 2:
                        ShowSubConJobDiag();
                        break;

                    case 4:
                        ShowSubConstructorDiag();
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 外注施工者ダイアログ表示処理
        /// </summary>
        /// <remarks></remarks>
        void ShowSubConstructorDiag()
        {
            // Lets the user pick a subcontractor for the current construction and writes its code
            // and name into columns 3 and 4 of the first grid.
            FrmSubConJobDiag wrk = new FrmSubConJobDiag();

            try
            {
                DataGridViewEX dGrd = m_DgvArray[0];

                wrk.ConstructionCode = m_ConstructionCode;
                DataGridViewRow CurrentRow = dGrd.CurrentRow;
                // Column 1 of the current row holds a job category code. When it converts to a
                // non-zero number it is passed to the dialog; a 0 leaves the dialog's own
                // JobCateCode untouched.
                int iVal = CommonMotions.cnvInt(CurrentRow.Cells[1].Value);

                if (iVal != 0)
                {
                    wrk.JobCateCode = iVal;
                }

                wrk.ShowDialog();

                // Anything other than OK leaves the grid and m_bChengeAns unchanged.
                if (wrk.EndButton != DialogResult.OK)
                {
                    return;
                }

                SubContractorMaster SelData = wrk.SelectData;

                // With one selected cell, only the current row is filled. With several, every row
                // that has a selected cell receives the same code and name, once for each selected
                // cell in it.
                if (dGrd.GetCellCount(DataGridViewElementStates.Selected) == 1)
                {
                    dGrd.CurrentRow.Cells[3].Value = SelData.CompanyCode;
                    dGrd.CurrentRow.Cells[4].Value = SelData.CompanyName;

                }
                else
                {
                    foreach (DataGridViewCell cell in dGrd.SelectedCells)
                    {
                        dGrd.Rows[cell.RowIndex].Cells[3].Value = SelData.CompanyCode;
                        dGrd.Rows[cell.RowIndex].Cells[4].Value = SelData.CompanyName;
                    }

                }
                // Sets m_bChengeAns, which DataRemoveProcess clears after a successful delete.
                m_bChengeAns = true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The dialog is disposed on every path, including when the user cancels.
                wrk.Dispose();
                wrk = null;
            }
        }
        /// <summary>
        /// 外注職種ダイアログ表示処理
        /// </summary>
        /// <remarks></remarks>
        void ShowSubConJobDiag()
        {
            // Lets the user pick one job category and writes its key and value into columns 1 and
            // 2 of the first grid.
            FrmSubContractorJobCategory wrk = new FrmSubContractorJobCategory();

            try
            {
                DataGridViewEX dGrd = m_DgvArray[0];

                wrk.DialogUsed = true;
                // MultiSelect is turned off, and only the first entry of SelectData is used below.
                wrk.MultiSelect = false;
                wrk.ShowDialog();

                if (wrk.EndButton)
                {
                    return;
                }

                List<KeyValuePair<int, string>> SelData = wrk.SelectData;

                int iRow = dGrd.CurrentRow.Index;
                // Same filling rule as the subcontractor dialog: the current row alone, or every
                // row that has a selected cell.
                if (dGrd.GetCellCount(DataGridViewElementStates.Selected) == 1)
                {
                    dGrd.CurrentRow.Cells[1].Value = SelData[0].Key;
                    dGrd.CurrentRow.Cells[2].Value = SelData[0].Value;

                }
                else
                {
                    foreach (DataGridViewCell cell in dGrd.SelectedCells)
                    {
                        dGrd.Rows[cell.RowIndex].Cells[1].Value = SelData[0].Key;
                        dGrd.Rows[cell.RowIndex].Cells[2].Value = SelData[0].Value;
                    }

                }
                m_bChengeAns = true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                wrk.Dispose();
                wrk = null;
            }
        }
        #endregion

        #region 計算処理

        /// <summary>
        /// 人数（人日）算出
        /// </summary>
        /// <remarks></remarks>
        void CalculateGrid1(DataGridViewEX dgv)
        {
            // Sums the personnel, achievement and remainder columns over every row of dgv and
            // shows totals in three labels. The second label shows GetTotalHeadCount(true) plus
            // the personnel total; for example, 12.0 from GetTotalHeadCount and 3.5 personnel show
            // 15.5.
            try
            {
                // Index 0 holds personnel, 1 achievement and 2 remainder.
                double[] dTotal = new double[3];
                dTotal[0] = 0;
                dTotal[1] = 0;
                dTotal[2] = 0;

                // Totals are rebuilt from every row on each call, with each cell converted by
                // cnvDouble. The "#,0.0" format then shows, for example, 1234.56 as 1,234.6.
                foreach (DataGridViewRow wrkRow in dgv.Rows)
                {
                    dTotal[0] += CommonMotions.cnvDouble(wrkRow.Cells[(int)DRDataIndex.Grid1Personnel].Value);
                    dTotal[1] += CommonMotions.cnvDouble(wrkRow.Cells[(int)DRDataIndex.Grid1Achievement].Value);
                    dTotal[2] += CommonMotions.cnvDouble(wrkRow.Cells[(int)DRDataIndex.Grid1Remainder].Value);
                }

                // 人数計算
                this.lblGrid1Total1.Text = dTotal[0].ToString("#,0.0");

                // 人工計算(作業員人数＋変更人数)
                this.lblGrid1Total2.Text = (GetTotalHeadCount(true) + dTotal[0]).ToString("#,0.0");

                // 残土計算
                this.lblGrid1Total3.Text = dTotal[2].ToString("#,0.0");
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the labels keep their previous text.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion
    }
}
