/*
 * Loads, shows, checks, saves and deletes one set of meeting minutes for a construction code and
 * the date in dtMeetingDate. Setup fills the control array and the column width table.
 * InitDataLoad then clears the screen, fills the header from the construction base tables and,
 * through DisplayDetail, reads the main record, the attendee rows and the detail rows for that
 * date. Saving checks the fields, writes the main record, then replaces the attendee and detail
 * rows under the same key, each through its own IO handle with a transaction begun before any
 * write. Meeting times are held as one integer, hours times 100 plus minutes, and m_bChengeAns is
 * reset after each load, save or delete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;


namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 議事録フォーム
    /// </summary>
    public partial class FrmProceedings : Form
    {
        #region 初期化処理
        /// <summary>
        /// 初期化時のロード処理
        /// </summary>
        private void InitSettingLoad()
        {
            // Records the grid and window sizes at load so later resizing can be measured against
            // them. This has to run before CellSizeChangesWhenChangingScreenSize, which divides by
            // m_GridWidth and reads m_GridCellWidth.
            try
            {
                //--- 画面サイズ展開用変数取得★
                this.m_GridWidth = this.dgvAllDisplay.Width;
                this.m_WindowWidth = this.Width;
                this.m_WindowHeight = this.Height;

                // The width table is sized by the number of DispGridColumn names but filled by the
                // grid's actual column count, so the grid must not have more columns than the enum
                // has names.
                int iColumnCount = Enum.GetNames(typeof(DispGridColumn)).Length;
                this.m_GridCellWidth = new double[iColumnCount];

                // セルの幅を配列へ格納
                for (int iCnt = 0; iCnt < this.dgvAllDisplay.Columns.Count; ++iCnt)
                {
                    this.m_GridCellWidth[iCnt] = this.dgvAllDisplay.Columns[iCnt].Width;
                }
            }
            catch (Exception ex)
            {
                // Every method in this file handles exceptions the same way: it logs the method
                // name and message and does not rethrow. Void methods just end, and bool methods
                // return false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 画面サイズ展開時の詳細エリアのグリッドセルのサイズ変更(初期化時に実行)
        /// </summary>
        /// <param name="bNormal">初期化かどうか</param>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            // With bNormal true, every column goes back to the width captured by InitSettingLoad.
            // Otherwise the growth of the grid since then is split between the heading and
            // contents columns, in proportion to the heading column's initial share, and the other
            // columns keep their width.
            try
            {
                DataGridViewEX dgv = this.dgvAllDisplay;
                if (bNormal)
                {
                    //--- 初期化時、初期データに戻す
                    for (int iRow = 0; iRow < this.dgvAllDisplay.Columns.Count; ++iRow)
                    {
                        this.dgvAllDisplay.Columns[iRow].Width = (int)this.m_GridCellWidth[iRow];
                    }

                    return;
                }

                //--- Gridが拡大された分を取得
                double dExpandWidth = dgv.Width - this.m_GridWidth;

                //--- Gridの各セルの幅が占める割合を取得（初期サイズ）
                double dCellChgWidth = this.m_GridCellWidth[(int)DispGridColumn.見出し文] / this.m_GridWidth;
                // Example: an initial grid 800 wide with a heading column of 200 gives a share of
                // 0.25. If the grid is now 1000, the extra 200 adds (int)(200*0.25) = 50 to the
                // heading column and 150 to the contents column. The additions go onto the current
                // widths, so the split is only proportional when the columns start from their
                // initial widths.
                double dCellWidth = 1 - dCellChgWidth;

                //--- 拡大した幅をGridの各セル幅に割り当て
                dgv.Columns[(int)DispGridColumn.見出し文].Width += (int)(dExpandWidth * dCellChgWidth);
                dgv.Columns[(int)DispGridColumn.内容明細].Width += (int)(dExpandWidth * dCellWidth);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// ヘッダー情報取得処理
        /// </summary>
        private bool GetBaseInfoData()
        {
            // Reads the construction base record and one detail record for m_ConstructionCode into
            // the form's fields. It returns false as soon as either select fails or throws, so a
            // caller can stop before showing anything.
            IOConstructionBaseInfo      IOBaseInfo  = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail IoBaseInfoD = new IOConstructionBaseInfoDetail();
            string                      strWhere    = string.Empty;

            try
            {
                strWhere    = IOBaseInfo.CreatePrimarykeyString(m_ConstructionCode);
                if (!IOBaseInfo.SelectAction(strWhere, ref this.m_ConstructionBaseInfo, true)) { return false; }

                strWhere    = IoBaseInfoD.CreatePrimarykeyString(m_ConstructionCode, 2);
                if (!IoBaseInfoD.SelectAction(strWhere, ref this.m_ConstructionBaseInfoDetail, true)) { return false; }

                return true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                IOBaseInfo.close();
                IOBaseInfo  = null;
            }
        }

        /// <summary>
        /// 表示オブジェクトの作成
        /// </summary>
        private void SetDisplayObject()
        {
            // Maps each DspLblCtrlName slot to its control so other methods reach controls by enum
            // name. This must run before ClearDisplay and DispHeader, which index the array. Any
            // slot not assigned below stays null, and ClearDisplay skips null entries.
            int     iFldCnt     = Enum.GetNames(typeof(DspLblCtrlName)).Length;
            m_DspLabelCtrl      = new Control[iFldCnt];

            m_DspLabelCtrl[(int)DspLblCtrlName.工事コード]             = this.lblLabel01;
            m_DspLabelCtrl[(int)DspLblCtrlName.工事名]                 = this.lblLabel02;
            m_DspLabelCtrl[(int)DspLblCtrlName.工事発注者名]           = this.lblLabel06;
            m_DspLabelCtrl[(int)DspLblCtrlName.現場代理人]             = this.lblLabel03;
            m_DspLabelCtrl[(int)DspLblCtrlName.日付]                   = this.dtMeetingDate;
            m_DspLabelCtrl[(int)DspLblCtrlName.開始時間]               = this.numUD1;
            m_DspLabelCtrl[(int)DspLblCtrlName.開始分]                 = this.numUD2;
            m_DspLabelCtrl[(int)DspLblCtrlName.終了時間]               = this.numUD3;
            m_DspLabelCtrl[(int)DspLblCtrlName.終了分]                 = this.numUD4;
            m_DspLabelCtrl[(int)DspLblCtrlName.工事現場かどうか]       = this.radioButton1;
            m_DspLabelCtrl[(int)DspLblCtrlName.工事現場ではない場合]   = this.radioButton2;
            m_DspLabelCtrl[(int)DspLblCtrlName.工事現場場所]           = this.textBox1;
            m_DspLabelCtrl[(int)DspLblCtrlName.現場名]                 = this.label17;

            // Each call appends both approval panels again, so calling this method twice leaves
            // duplicates in m_ApplPnlList.
            m_ApplPnlList.Add(this.pnlApproval);
            m_ApplPnlList.Add(this.pnlApprovalButton);
        }

        /// <summary>
        /// 画面のクリア処理
        /// </summary>
        private void ClearDisplay()
        {
            // Only controls whose exact runtime type is TextBox or Label are blanked, because Type
            // equality does not match subclasses. The date picker, numeric fields and radio
            // buttons in the array keep their values.
            try
            {
                //クリア処理
                foreach (Control cntl in this.m_DspLabelCtrl)
                {
                    if (CommonMotions.chkObjectIsNull(cntl)) { continue; }
                    if (cntl.GetType().Equals(typeof(TextBox)) || cntl.GetType().Equals(typeof(Label)))
                    {
                        cntl.Text = "";
                    }
                }
                // Resets m_bChengeAns, which every load, save and delete path in this file also
                // sets to false.
                this.m_bChengeAns = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 初期表示データ取得処理
        /// <summary>
        /// ヘッダー表示処理
        /// </summary>
        private bool DispHeader()
        {
            // Builds one query that joins the construction base record to its name detail row, the
            // orderer, the person in charge and the construction type. All joins are LEFT JOIN, so
            // a missing master row gives null columns rather than no row. The positions 1 to 5
            // read below follow the SELECT order.
            string sqlCom   = string.Empty;

            IOConstructionBaseInfoDetail IOBIBD = new IOConstructionBaseInfoDetail();

            try
            {
                sqlCom      = "SELECT A.CONSTRUCTIONCODE, B.DETAILSTRING, C.ORDERERSNAME1, C.ORDERERSNAME2, D.PERSONNAME, E.NAMESTRING";
                sqlCom      += " FROM CONSTRUCTIONBASEINFO A";
                sqlCom      += string.Format(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL B ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND B.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                sqlCom      += " LEFT JOIN ORDERERSMASTER C ON C.ORDERCOTEGORY = A.ORDERERSDIVISION AND C.ORDERERSCODE = A.ORDERERSCODE";
                sqlCom      += " LEFT JOIN PERSONINCHARGEMASTER D ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE";
                sqlCom      += " LEFT JOIN CONSTRUCTIONTYPEMASTER E ON E.TYPECODE = A.CONSTRUCTIONTYPE";
                sqlCom      += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", this.m_ConstructionCode);

                ArrayList   lstRec = new ArrayList();
                if (!IOBIBD.ExecuteReader(sqlCom, ref lstRec, true)) { return false; }

                object[] oRec           = (object[])lstRec[0];
                // The code label is built from m_ConstructionCode itself, not from column 0 of the
                // query result.
                m_DspLabelCtrl[(int)DspLblCtrlName.工事コード].Text   = CommonMotions.cnvStringCodeFromInt(m_ConstructionCode, "-", 8);
                m_DspLabelCtrl[(int)DspLblCtrlName.工事名].Text       = CommonMotions.cnvString(oRec[1]);
                // The two orderer name columns are joined with a full-width space between them.
                string strOrderers  = string.Format("{0}　{1}", CommonMotions.cnvString(oRec[2]), CommonMotions.cnvString(oRec[3]));
                m_DspLabelCtrl[(int)DspLblCtrlName.工事発注者名].Text = strOrderers;
                m_DspLabelCtrl[(int)DspLblCtrlName.現場代理人].Text   = CommonMotions.cnvString(oRec[4]);

                //--- 工事種別名
                string strName              = CommonMotions.cnvString(oRec[5]);
                Font    fSize               = m_DspLabelCtrl[(int)DspLblCtrlName.現場名].Font;
                // Type names longer than 13 characters get a new 9-point font of the same family.
                // Shorter names reuse the label's current font, so once a long name has shrunk the
                // font, a later short name also stays at 9 points.
                if(strName.Length > 13)
                {
                    fSize = new Font(m_DspLabelCtrl[(int)DspLblCtrlName.現場名].Font.FontFamily, 9);
                }
                m_DspLabelCtrl[(int)DspLblCtrlName.現場名].Font        = fSize;
                m_DspLabelCtrl[(int)DspLblCtrlName.現場名].Text        = strName;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                IOBIBD.close();
                IOBIBD = null;
            }
        }

        /// <summary>
        /// 詳細情報表示処理
        /// </summary>
        private void DisplayDetail()
        {
            // Clears both grids, the place text and the four time fields, then reads the main
            // record for the selected date. Only when that record exists are the main fields,
            // attendees and detail rows shown, in that order.
            try
            {
                //--- グリッドのクリア
                this.dgvAllDisplay.Rows.Clear();
                this.dgvPerson.Rows.Clear();
                textBox1.Text = string.Empty;
                this.numUD1.Value = 0;
                this.numUD2.Value = 0;
                this.numUD3.Value = 0;
                this.numUD4.Value = 0;


                ArrayList   lstMainRec    = new ArrayList();
                // When no main record exists for the date, the method returns with the grids empty
                // and the attendee and detail queries are not run.
                if(!this.ReadMainData(ref lstMainRec)) { return; }

                this.DispMainData(lstMainRec);
                this.DispAttendData();
                this.DispDetailData();

                this.m_bChengeAns     = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
            finally
            {
                // Runs on every exit, including the early return and an exception. It tops the
                // attendee grid up to 4 rows and the detail grid up to 40 rows. Example: 2 loaded
                // attendees give 4 - 2 = 2 blank rows added, and a grid already at 4 or more rows
                // is left as it is.
                if(4 - this.dgvPerson.RowCount > 0)
                {
                    this.dgvPerson.RowCount += 4 - this.dgvPerson.RowCount;
                }

                if (40 - this.dgvAllDisplay.RowCount > 0)
                {
                    this.dgvAllDisplay.RowCount += 40 - this.dgvAllDisplay.RowCount;
                }
            }
        }

        /// <summary>
        /// 主なデータの取得
        /// </summary>
        /// <param name="MainRec"></param>
        private bool ReadMainData(ref ArrayList MainRec)
        {
            // Reads the main minutes row for m_ConstructionCode on the calendar day in
            // dtMeetingDate, together with the creator's department from the person master. It
            // returns false when the query fails or finds no row, so DispMainData reads MainRec[0]
            // only after a true result.
            IOProceedingsData IOPD = new IOProceedingsData();

            try
            {
                DateTime dt = dtMeetingDate.Value;

                // The column order must match MainRecCol, which DispMainData uses as indexes into
                // the row.
                string  sqlCom = "SELECT";
                sqlCom += " DATE_FORMAT(A.PROCEEDINGSDATADATE,'%Y/%m/%d'),";
                sqlCom += " A.STARTMEETINGTIME,";
                sqlCom += " A.ENDMEETINGTIME,";
                sqlCom += " B.DEPARTMENTCODE,";
                sqlCom += " A.CREATORCODE,";
                sqlCom += " A.PALCEFLAG,";
                sqlCom += " A.MEETINGPALCE";
                sqlCom += " FROM PROCEEDINGSDATA A";
                sqlCom += " LEFT JOIN PERSONINCHARGEMASTER B ON B.PERSONCODE = A.CREATORCODE";
                sqlCom += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                // Only the date part is compared: DATE() strips the stored time of day, and
                // STR_TO_DATE parses the picker's short date string. That string has to come out
                // in year/month/day order to match the '%Y/%m/%d' format.
                sqlCom += string.Format(" AND DATE(A.PROCEEDINGSDATADATE) = STR_TO_DATE('{0}','%Y/%m/%d')", dt.ToShortDateString());

                if (!IOPD.ExecuteReader(sqlCom, ref MainRec, true))
                {
                    return false;
                }

                if (MainRec.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                IOPD.close();
                IOPD = null;
            }

        }

        /// <summary>
        /// 主なデータの表示
        /// </summary>
        private void DispMainData(ArrayList MainRec)
        {
            try
            {
                DateTime dt     = this.dtMeetingDate.Value;

                object[] lstRec = (object[])MainRec[0];

                // Start and end times are stored as hours*100+minutes and split back here. For
                // example, 930 gives 9 in numUD1 and 30 in numUD2.
                this.dtMeetingDate.Value    = CommonMotions.cnvDate(lstRec[(int)MainRecCol.日付]);
                int iST                     = CommonMotions.cnvInt(lstRec[(int)MainRecCol.開始時間]);
                int iED                     = CommonMotions.cnvInt(lstRec[(int)MainRecCol.終了時間]);
                numUD1.Value                = iST / 100;
                numUD2.Value                = iST % 100;
                numUD3.Value                = iED / 100;
                numUD4.Value                = iED % 100;

                // The department is selected before SetcmbPersons runs and the creator after it,
                // so the creator value is applied to the person list as it stands after that call.
                cmbDepartment.SelectedValue = CommonMotions.cnvInt(lstRec[(int)MainRecCol.部署]);
                this.SetcmbPersons();             
                // The TextChanged handler is detached and m_bInitFlg raised while the creator is
                // selected in code, so the handler does not run for this change. Both are restored
                // right after.
                cmbConstructionPerson.TextChanged   -= new EventHandler(this.cmbConstructionPerson_TextChanged);
                this.m_bInitFlg                     = true;
                cmbConstructionPerson.SelectedValue = CommonMotions.cnvInt(lstRec[(int)MainRecCol.作成者]);
                cmbConstructionPerson.TextChanged   += new EventHandler(this.cmbConstructionPerson_TextChanged);
                this.m_bInitFlg                     = false;

                // A place flag of 1 selects the on-site button and leaves textBox1 as
                // DisplayDetail cleared it. Any other value selects the off-site button and shows
                // the stored place text. This mirrors EntryProceedingsData, which saves 1 with an
                // empty place, or 0 with the textBox1 text.
                if (CommonMotions.cnvInt(lstRec[(int)MainRecCol.場所]) == 1)
                {
                    radioButton1.Checked    = true;
                }
                else
                {
                    radioButton2.Checked    = true;
                    textBox1.Text           = CommonMotions.cnvString(lstRec[(int)MainRecCol.場所一部]);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 出席者の表示
        /// </summary>
        private void DispAttendData()
        {
            // Reads attendee rows for the construction code and picker date, ordered by SEQNO, and
            // appends each one to dgvPerson as department and name. The grid was cleared by
            // DisplayDetail, and the rows shown are whatever the list holds after SelectAction.
            IOProceedingsDataAttend     IOPAtt  = new IOProceedingsDataAttend();
            string                      sqlCom  = string.Empty; 
            List<ProceedingsDataAttend> lstRec  = new List<ProceedingsDataAttend>();
                   
            try
            {
                DateTime dt         = this.dtMeetingDate.Value;
                sqlCom              = IOPAtt.CreatePrimarykeyString(this.m_ConstructionCode, dt, 0, 0);
                sqlCom              += " ORDER BY SEQNO";

                IOPAtt.SelectAction(sqlCom, ref lstRec, true);

                DataGridViewEX grd  = dgvPerson;
                foreach(ProceedingsDataAttend rec in lstRec)
                {
                    grd.Rows.Add(rec.Department, rec.AttendName);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                IOPAtt.close();
                IOPAtt = null;
            }
        }

        /// <summary>
        /// 明細データの表示
        /// </summary>
        private void DispDetailData()
        {
            // Reads detail rows for the same key ordered by SEQNO and puts each one at row SeqNo
            // of dgvAllDisplay, counting from one. Blank lines kept as gaps by
            // EntryProceedingsDataDetail come back in the same positions.
            IOProceedingsDataDetail     IOPDetail = new IOProceedingsDataDetail();
            string sqlCom = string.Empty;
            List<ProceedingsDataDetail> lstRec = new List<ProceedingsDataDetail>();

            try
            {
                DateTime dt = this.dtMeetingDate.Value;
                sqlCom = IOPDetail.CreatePrimarykeyString(this.m_ConstructionCode, dt, 0, 0);
                sqlCom += " ORDER BY SEQNO";

                IOPDetail.SelectAction(sqlCom, ref lstRec, true);

                DataGridViewEX grd = dgvAllDisplay;
                foreach (ProceedingsDataDetail rec in lstRec)
                {
                    // When a SeqNo skips ahead, blank rows fill the gap first. Example: with 2
                    // rows shown, a record with SeqNo 5 gives iSpc = 5 - 1 - 2 = 2, so two empty
                    // rows are added and the record lands as the fifth row.
                    if (rec.SeqNo != grd.RowCount + 1)
                    {
                        int iSpc = rec.SeqNo - 1 - grd.RowCount;
                        grd.Rows.Add(iSpc);
                    }

                    grd.Rows.Add(rec.TitleNo, rec.Title, rec.ContentsText);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                IOPDetail.close();
                IOPDetail = null;
            }
        }
        #endregion

        #region ボタン処理
        /// <summary>
        /// 初期化時の表示データ取得
        /// </summary>
        private void InitDataLoad()
        {
            // Clears the screen, then shows the header, and loads the detail area only when the
            // header query succeeds. m_bChengeAns ends false on every path because the finally
            // block sets it.
            try
            {
                this.ClearDisplay();

                if(!this.DispHeader()) { return; }

                this.DisplayDetail();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                this.m_bChengeAns = false;
            }
        }

        /// <summary>
        /// データ登録処理
        /// </summary>
        private bool DataEntryProcess(bool bMsgDisp = true)
        {
            // Checks the fields, asks for confirmation unless bMsgDisp is false, then connects and
            // begins a transaction on three separate IO handles. It then writes the main, attendee
            // and detail tables in that order. A failing step rolls back its own handle and those
            // of the earlier steps, and returns false without running later steps.
            IOProceedingsData           IOPD    = new IOProceedingsData();
            IOProceedingsDataAttend     IOPAtt  = new IOProceedingsDataAttend();
            IOProceedingsDataDetail     IOPDet  = new IOProceedingsDataDetail();

            try
            {
                //--- 項目チェック
                if (!this.DispFeildCheck()) { return false; }

                if (bMsgDisp)
                {
                    if (MessageBox.Show("議事録データを更新します、よろしいでしょうか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                IOPD.connect();
                IOPD.beginTran();
                IOPAtt.connect();
                IOPAtt.beginTran();
                IOPDet.connect();
                IOPDet.beginTran();

                //--- 各テーブルの更新処理
                if(!this.EntryProceedingsData(IOPD))
                {
                    IOPD.rollback();
                    return false;
                }

                if(!this.EntryProceedingsDataAttend(IOPAtt))
                {
                    IOPD.rollback();
                    IOPAtt.rollback();
                    return false;
                }

                if(!this.EntryProceedingsDataDetail(IOPDet))
                {
                    IOPD.rollback();
                    IOPAtt.rollback();
                    IOPDet.rollback();
                    return false;
                }

                // m_bChengeAns is cleared only after all three tables have been written.
                this.m_bChengeAns      = false;


                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                IOPD.commit();
                IOPAtt.commit();
                IOPDet.commit();
                IOPD.close();
                IOPD = null;
                IOPAtt.close();
                IOPAtt = null;
                IOPDet.close();
                IOPDet = null;
            }
        }

        /// <summary>
        /// 議事録データの登録処理
        /// </summary>
        /// <returns></returns>
        private bool EntryProceedingsData(IOProceedingsData ProDB)
        {
            // Looks up the main record by construction code and date, fills the entity from the
            // screen, and updates the record when the lookup succeeded or inserts it otherwise.
            // The creator comes from the selected person, and times are packed as
            // hours*100+minutes, so 9:30 becomes 930. The place text is saved only for the
            // off-site choice. On failure it shows an error message and returns false.
            try
            {
                DateTime dt     = dtMeetingDate.Value;
                ProceedingsData ProData = new ProceedingsData();
                string sqlCom   = ProDB.CreatePrimarykeyString(this.m_ConstructionCode, dt, 0);
                bool   bUpd     = ProDB.SelectAction(sqlCom, ref ProData, false);

                ProData.ConstructionCode     = this.m_ConstructionCode;
                ProData.ProceedingsDataDate  = dt;
                ProData.CreatorCode          = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                ProData.StartMeetingTime     = (int)(numUD1.Value * 100 + numUD2.Value);
                ProData.EndMeetingTime       = (int)(numUD3.Value * 100 + numUD4.Value);
                if (radioButton1.Checked)
                {
                    ProData.PalceFlag = 1;
                    ProData.MeetingPalce = string.Empty;
                }
                else
                {
                    ProData.PalceFlag = 0;
                    ProData.MeetingPalce = textBox1.Text;
                }

                bool bRslt  = true;
                // bUpd, the result of the earlier SelectAction, chooses between UpdateAction with
                // the same key string and InsertAction.
                if (bUpd)   { bRslt = ProDB.UpdateAction(sqlCom, ProData, false); }
                else        { bRslt = ProDB.InsertAction(ProData, false); }

                if (!bRslt)
                {
                    MessageBox.Show("議事録データの更新に失敗しました", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return bRslt;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 議事録データ（出席者）の登録処理
        /// </summary>
        /// <returns></returns>
        private bool EntryProceedingsDataAttend(IOProceedingsDataAttend ProDB)
        {
            // Replaces all attendee rows for the key by deleting the existing ones, then inserting
            // each grid row that has a department or a name. SeqNo counts only inserted rows, so
            // blank lines close up: rows 1 and 3 filled give SeqNo 1 and 2. The first failing
            // insert shows an error, stops the loop, and its false result reaches
            // DataEntryProcess.
            try
            {
                DateTime dt     = dtMeetingDate.Value;
                string sqlCom = ProDB.CreatePrimarykeyString(this.m_ConstructionCode, dt, 0, 0);

                ProDB.DeleteAction(sqlCom, false);

                int iSeq        = 0;
                bool bRslt      = true;

                foreach (DataGridViewRow Row in dgvPerson.Rows)
                {
                    string   strGrp = CommonMotions.cnvString(Row.Cells[(int)DispGridColumnPer.所属].Value);
                    string   strNam = CommonMotions.cnvString(Row.Cells[(int)DispGridColumnPer.出席者].Value);

                    if (strGrp.Length == 0 && strNam.Length == 0) { continue; }

                    ProceedingsDataAttend ProData = new ProceedingsDataAttend();
                    ProData.ConstructionCode    = this.m_ConstructionCode;
                    ProData.ProceedingsDataDate = dt;
                    // Each attendee row also stores StartMeetingTime with the same
                    // hours*100+minutes packing as the main record.
                    ProData.StartMeetingTime    = (int)(numUD1.Value * 100 + numUD2.Value);
                    ProData.SeqNo               = ++iSeq;
                    ProData.Department          = strGrp;
                    ProData.AttendName          = strNam;

                    if (!(bRslt = ProDB.InsertAction(ProData, false)))
                    {
                        MessageBox.Show("議事録データ（出席者）の更新に失敗しました", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }

                return bRslt;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 議事録データ（明細）の登録処理
        /// </summary>
        /// <returns></returns>
        private bool EntryProceedingsDataDetail(IOProceedingsDataDetail ProDB)
        {
            // Replaces all detail rows for the key the same way as the attendee save, except that
            // SeqNo is the grid row index plus one rather than a running count. Blank rows between
            // entries therefore stay as gaps, which DispDetailData fills back in. A row is skipped
            // only when all three cells are empty.
            try
            {
                DateTime dt     = dtMeetingDate.Value;
                string sqlCom = ProDB.CreatePrimarykeyString(this.m_ConstructionCode, dt, 0, 0);

                ProDB.DeleteAction(sqlCom, false);

                bool bRslt      = true;

                foreach (DataGridViewRow Row in dgvAllDisplay.Rows)
                {
                    string strNo    = CommonMotions.cnvString(Row.Cells[(int)DispGridColumn.区分].Value);
                    string strTitle = CommonMotions.cnvString(Row.Cells[(int)DispGridColumn.見出し文].Value);
                    string strText  = CommonMotions.cnvString(Row.Cells[(int)DispGridColumn.内容明細].Value);

                    if (strNo.Length == 0 && strTitle.Length == 0 && strText.Length == 0) { continue; }

                    ProceedingsDataDetail ProData = new ProceedingsDataDetail();
                    ProData.ConstructionCode    = this.m_ConstructionCode;
                    ProData.ProceedingsDataDate = dt;
                    ProData.SeqNo               = Row.Index + 1;
                    ProData.StartMeetingTime    = (int)(numUD1.Value * 100 + numUD2.Value);
                    ProData.TitleNo             = strNo;
                    ProData.Title               = strTitle;
                    ProData.ContentsText        = strText;

                    if (!(bRslt = ProDB.InsertAction(ProData, false)))
                    {
                        MessageBox.Show("議事録データ（明細）の更新に失敗しました", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }

                return bRslt;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// データ項目チェック処理
        /// </summary>
        private bool DispFeildCheck()
        {
            try
            {
                // When the end button is the active control, no field is checked and the result is
                // true.
                if (this.ActiveControl.Name.Equals(this.btnEnd.Name)) { return true; }

                // The time fields are first called with the true flag, and called again without it
                // only when all four are zero. Only the all-zero time is rejected, so 00:00 to
                // 00:05 passes.
                CommonMotions.chgBackColor(numUD1, true);
                CommonMotions.chgBackColor(numUD2, true);
                CommonMotions.chgBackColor(numUD3, true);
                CommonMotions.chgBackColor(numUD4, true);

                if (numUD1.Value == 0 && numUD2.Value == 0 && numUD3.Value == 0 && numUD4.Value == 0)
                {
                    CommonMotions.chgBackColor(numUD1);
                    CommonMotions.chgBackColor(numUD2);
                    CommonMotions.chgBackColor(numUD3);
                    CommonMotions.chgBackColor(numUD4);

                    MessageBox.Show("時間が設定されていません。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                int     iSelRow     = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                CommonMotions.chgBackColor(cmbConstructionPerson, true);

                // A selected creator value of 0 is treated as no creator chosen.
                if (iSelRow == 0)
                {
                    CommonMotions.chgBackColor(cmbConstructionPerson);
                    MessageBox.Show("作成者が設定されていません。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                string  strTitle    = string.Empty;
                // The time, creator and place checks return at the first failure. The length
                // checks below instead mark every offending cell through blCheck and show one
                // message at the end.
                bool    blCheck     = true;

                //--- 工事現場ではない場合
                if (radioButton2.Checked)
                {
                    // For an off-site meeting, the place text is checked for length against 120
                    // before it is checked for being filled in. Neither check runs for the on-site
                    // choice, whose place is saved empty.
                    if (!CommonMotions.chkStringLength(this.textBox1.Text, 120)) 
                        { MessageBox.Show("打合せ場所が長すぎです。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Error); return false;}

                    if(!CommonMotions.DispFieldIndispensable(this.textBox1))
                        { MessageBox.Show("打合せ場所が入力されていません。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Error); return false; }
                }

                // Each cell's background is reset to the normal colour before its check, so
                // colours from an earlier failed check clear once the value passes. The limits are
                // 20 for the department, s_FixAttedStartLine for the name, and 5, 20 and 50 for
                // the three detail columns.
                foreach (DataGridViewRow Row in dgvPerson.Rows)
                {
                    Row.Cells[(int)DispGridColumnPer.所属].Style.BackColor     = CommonDefine.s_clrNormal;
                    Row.Cells[(int)DispGridColumnPer.出席者].Style.BackColor   = CommonDefine.s_clrNormal;

                    if (!CommonMotions.chkStringLength(CommonMotions.cnvString(Row.Cells[(int)DispGridColumnPer.所属].Value), 20))
                    {
                        Row.Cells[(int)DispGridColumnPer.所属].Style.BackColor = CommonDefine.s_clrError;
                        blCheck = false;
                    }

                    if (!CommonMotions.chkStringLength(CommonMotions.cnvString(Row.Cells[(int)DispGridColumnPer.出席者].Value), s_FixAttedStartLine))
                    {
                        Row.Cells[(int)DispGridColumnPer.出席者].Style.BackColor = CommonDefine.s_clrError;
                        blCheck = false;
                    }
                }

                foreach (DataGridViewRow Row in dgvAllDisplay.Rows)
                {
                    Row.Cells[(int)DispGridColumn.区分].Style.BackColor     = CommonDefine.s_clrNormal;
                    Row.Cells[(int)DispGridColumn.見出し文].Style.BackColor = CommonDefine.s_clrNormal;
                    Row.Cells[(int)DispGridColumn.内容明細].Style.BackColor = CommonDefine.s_clrNormal;

                    if (!CommonMotions.chkStringLength(CommonMotions.cnvString(Row.Cells[(int)DispGridColumn.区分].Value), 5))
                        { Row.Cells[(int)DispGridColumn.区分].Style.BackColor = CommonDefine.s_clrError; blCheck = false; }

                    if (!CommonMotions.chkStringLength(CommonMotions.cnvString(Row.Cells[(int)DispGridColumn.見出し文].Value), 20))
                        { Row.Cells[(int)DispGridColumn.見出し文].Style.BackColor = CommonDefine.s_clrError; blCheck = false; }

                    if (!CommonMotions.chkStringLength(CommonMotions.cnvString(Row.Cells[(int)DispGridColumn.内容明細].Value), 50))
                        { Row.Cells[(int)DispGridColumn.内容明細].Style.BackColor = CommonDefine.s_clrError; blCheck = false; }
                }

                if(!blCheck) { MessageBox.Show("入力文字長が長すぎます。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Error); }

                return blCheck;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// データ削除処理
        /// </summary>
        private bool DataRemoveProcess()
        {
            // Removes the minutes for the picker's date. It first checks that the main record
            // exists and gets two confirmations, then deletes the main row and, with the same key
            // string, the attendee and detail rows. Only the main delete decides the result: when
            // it fails, an error is shown, that handle is rolled back and false is returned.
            IOProceedingsData           IOPD    = new IOProceedingsData();
            IOProceedingsDataAttend     IOPAtt  = new IOProceedingsDataAttend();
            IOProceedingsDataDetail     IOPDet  = new IOProceedingsDataDetail();

            try
            {
                DateTime dt     = dtMeetingDate.Value;
                string sqlCom   = IOPD.CreatePrimarykeyString(this.m_ConstructionCode, dt, 0);
                ProceedingsData ProData = new ProceedingsData();
                // If no main record is found, the method returns false without asking anything, so
                // attendee or detail rows for that date are left in place.
                if (!IOPD.SelectAction(sqlCom, ref ProData, true))
                {
                    return false;
                }

                if (MessageBox.Show("表示中のデータを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                { return false; }

                if (MessageBox.Show("「はい(Y)」を選択すると表示中の議事録データは削除されます！！" + '\n' + "本当によろしいでしょうか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                { return false; }

                IOPD.connect();
                IOPD.beginTran();
                IOPAtt.connect();
                IOPAtt.beginTran();
                IOPDet.connect();
                IOPDet.beginTran();

                if(!IOPD.DeleteAction(sqlCom, false))
                {
                    MessageBox.Show("議事録データの削除に失敗しました", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    IOPD.rollback();
                    return false;
                }

                // The key string built by IOPD.CreatePrimarykeyString is reused for the attendee
                // and detail tables, so these deletes depend on the same key columns existing in
                // all three tables.
                IOPAtt.DeleteAction(sqlCom, false);
                IOPDet.DeleteAction(sqlCom, false);

                this.m_bChengeAns      = false;


                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                IOPD.commit();
                IOPAtt.commit();
                IOPDet.commit();
                IOPD.close();
                IOPD = null;
                IOPAtt.close();
                IOPAtt = null;
                IOPDet.close();
                IOPDet = null;
            }
        }

        /// <summary>
        /// 閲覧モードのみの設定
        /// </summary>
        private void SeeModeLock()
        {
            // Switches the form to view-only. The time, department, creator and place inputs are
            // disabled, both grids become read-only, and the up and down buttons are disabled. The
            // save, delete, line add and line delete buttons are hidden.
            try
            {
                this.numUD1.Enabled = false;
                this.numUD2.Enabled = false;
                this.numUD3.Enabled = false;
                this.numUD4.Enabled = false;
                this.cmbDepartment.Enabled = false;
                this.cmbConstructionPerson.Enabled = false;
                this.textBox1.Enabled = false;
                this.dgvAllDisplay.ReadOnly = true;
                this.dgvPerson.ReadOnly = true;
                this.btnDispUp.Enabled = false;
                this.btnDispDown.Enabled = false;
                this.btnDataEntry.Visible = false;
                this.btnDataDelete.Visible = false;
                this.LineButtonCtrl(false);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 行追加ボタンの表示切り替え
        /// </summary>
        /// <param name="bPara"></param>
        private void LineButtonCtrl(bool bPara)
        {
            try
            {
                // btnLineAdd and btnLineDel are always shown or hidden together. SeeModeLock calls
                // this with false.
                btnLineAdd.Visible = bPara;
                btnLineDel.Visible = bPara;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 初期表示のコンボボックスなどの受け渡し
        /// </summary>
        private void InitCombValueSet()
        {
            try
            {
                // Defaults the department and creator to the logged-in user, and bounds the hour
                // fields to 0 to 23 and the minute fields to 0 to 59. This keeps the packed time
                // between 0 and 2359.
                this.cmbDepartment.SelectedValue = CommonMotions.LoginUserData.DepartmentCode;
                this.cmbConstructionPerson.SelectedValue = CommonMotions.LoginUserData.PersonCode;
                numUD1.Minimum = 0;
                numUD1.Maximum = 23;
                numUD2.Minimum = 0;
                numUD2.Maximum = 59;
                numUD3.Minimum = 0;
                numUD3.Maximum = 23;
                numUD4.Minimum = 0;
                numUD4.Maximum = 59;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// ログインユーザによる絞込課所codeの選択
        /// </summary>
        /// <returns></returns>
        private int GetDepartmentCode()
        {
            try
            {
                // Returns 0 when the department list has more than two items and the user's rank
                // equals the key at the ITmanager position of SecurityRankList. Otherwise it
                // returns the selected department as an int. With two or fewer items the rank is
                // not consulted, and an exception also yields 0.
                int iIndexRank = (int)Common.CommonDefine.SecurityRank.ITmanager;

                //コンボに表示している課所が複数ある場合のみ           
                if (this.cmbDepartment.Items.Count > 2)
                {
                    //課所チーフは部署選択不可
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[iIndexRank].Key)
                    {
                        return 0;
                    }
                }

                return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }
    }
}
