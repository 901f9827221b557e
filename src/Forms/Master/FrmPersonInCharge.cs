#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.ControlsAction;

#endregion

namespace ProcessManagement.Forms.Master
{
    public partial class FrmPersonInCharge : Form
    {
        #region 宣言

        // ======================================================
        //** 定数・列挙定義 *
        // ======================================================
        #region Const

        #endregion


        // ======================================================
        //** クラス定義 *
        // ======================================================


        // ======================================================
        //** 構造体定義 *
        // ======================================================

        #endregion

        // ======================================================
        //** コンストラクタ *
        // ======================================================


        // ======================================================
        //** イベントハンドラ *
        // ======================================================


        // ======================================================
        //** メソッド *
        // ======================================================
        #region Protected
        #endregion

        #region Private

        /// <summary>マスタ一覧表示</summary>
        /// <returns>true(成功) / false(失敗)</returns>
        private bool DispGridData()
        {
            // The access object is created before the try so that finally can always close it,
            // whether the query fails, returns early or throws.
            IOMPersonInCharge IOMaster = new IOMPersonInCharge();

            try
            {
                List<PersonInChargeMaster> lstMaster = new List<PersonInChargeMaster>();
                StringBuilder sb = new StringBuilder();
                // SelectAction receives only a WHERE/ORDER BY tail. m_EntryMode is inserted as a
                // literal value. When rdbMode1 is checked, active rows (DeleteFlg 0) are listed in
                // display order; otherwise deleted rows are listed with the most recent EndDate
                // first and ties broken by display order.
                sb.AppendFormat(" Where EmployeeClassFlg = {0}", m_EntryMode);
                if (this.rdbMode1.Checked == true)
                {
                    sb.Append(" And " + "DeleteFlg = 0");
                    sb.Append(" Order By " + "DisplayOrder ASC");
                }
                else
                {
                    sb.Append(" And " + "DeleteFlg = 1");
                    sb.Append(" Order By " + "EndDate Desc, DisplayOrder ASC");
                }

                // The grid is cleared before the query, so a failed query leaves an empty grid
                // rather than rows from the previous filter.
                dgvMaster.Rows.Clear();

                if (IOMaster.SelectAction(sb.ToString(), ref lstMaster, true) == false)
                {
                    return false;
                }

                // row is the 1-based number shown in the No column. i follows the zero-based index
                // of the row just added, which matches index because the grid was cleared and rows
                // are appended in order.
                int row = 1;
                int i = 0;
                foreach (PersonInChargeMaster item in lstMaster)
                {
                    int index = dgvMaster.Rows.Add(1);
                    DataGridViewRow dr = dgvMaster.Rows[index];
                    // The post-increment shows the running count: the third record is numbered
                    // "3".
                    dr.Cells[(int)DispListColumn.DISPLAY_ORDER].Value = (row++).ToString();   // No
                    dr.Cells[(int)DispListColumn.PERSON_CODE].Value = item.PersonCode;        // 社員コード
                    dr.Cells[(int)DispListColumn.PERSON_NAME].Value = item.PersonName;        // 氏名
                    dr.Cells[(int)DispListColumn.START_DATE].Value = item.StartDate.ToShortDateString();  // 入社日付
                    dr.Cells[(int)DispListColumn.END_DATE].Value = item.EndDate.ToShortDateString();      // 退社日付
                    dr.Cells[(int)DispListColumn.PASS_WORD].Value = item.PassWord;                        // ﾊﾟｽﾜｰﾄﾞ
                    dr.Cells[(int)DispListColumn.SECURITY].Value = item.SecCode.ToString();    // 権限
                    // The tooltip repeats the full name so a name cut off by the column width can
                    // still be read.
                    dgvMaster.Rows[i++].Cells[(int)DispListColumn.PERSON_NAME].ToolTipText = item.PersonName;  // 氏名(ツールチップ)
                }

                //---------------------------------------------------------
                // 表示最大行未満だったら初期表示行数で表示
                //---------------------------------------------------------
                if (this.dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
                {
                    // Pads the grid with blank rows up to the initial line count. For example,
                    // with a limit of 20 and 7 records, 13 empty rows are added. When the count
                    // already equals the limit, the loop adds none.
                    int lines = CommonDefine.s_MaxInitLineCountMastamente - this.dgvMaster.Rows.Count;
                    for (int i2 = 0; i2 < lines; i2++)
                    {
                        this.dgvMaster.Rows.Add();
                    }
                }
                // Only the real record count is stored. The padding rows added above are excluded.
                m_initDataCount = lstMaster.Count;
                // Clears any selection so that no row appears highlighted when the list is first
                // shown.
                dgvMaster.ClearSelection();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the method name and message and turned into a false
                // return. The finally block still closes the access object.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                IOMaster.close();
                IOMaster = null;
            }
        }

        /// <summary>メンテナンス画面表示</summary>
        /// <returns>true(成功) / false(失敗)</returns>
        private bool DispMentenanceData()
        {
            // As in DispGridData, the access object lives outside the try so that finally can
            // close it.
            IOMPersonInCharge IOMaster = new IOMPersonInCharge();

            try
            {
                // 再描画が走らないようにイベントを削除
                cmbSecManage.SelectedValueChanged -= new EventHandler(cmbSecManage_SelectedValueChanged);
                // The handlers are removed so that setting SelectedValue and filling the
                // qualification grid below do not run them. finally adds them back on every path,
                // including the early return false, so each removal is paired with exactly one
                // re-add.
                dgvQualification.CellEnter -= new DataGridViewCellEventHandler(dgvQualification_CellEnter);
                dgvQualification.CellValidated -= new DataGridViewCellEventHandler(dgvQualification_CellValidated);

                // スクロールを先頭へ戻す
                this.tableLayoutPanel1.VerticalScroll.Value = 0;

                // The LEFT JOIN appends SECNAME, SECRANK and SECRANGE after all
                // PERSONINCHARGEMASTER columns. A person with no matching security row still
                // loads, with those three columns empty. The extra columns are read by position
                // further down.
                string SQl = "SELECT A.*, B.SECNAME, B.SECRANK, B.SECRANGE FROM PERSONINCHARGEMASTER A";
                SQl += " LEFT JOIN SECURITYMASTER B ON B.SECCODE = A.SECCODE";
                SQl += string.Format(" Where A.PersonCode = {0}", m_PersonCode);

                ArrayList lst = new ArrayList();
                // ExecuteReader fills lst with one object array per row. Only the first row is
                // used, and a query failure or an empty result falls through to return false.
                var irdrRetValue = IOMaster.ExecuteReader(SQl, ref lst, true);
                if( irdrRetValue )
                {
                if (lst.Count != 0)
                {
                  object[] txt = (object[])lst[0];
                  PersonInChargeMaster Master = new PersonInChargeMaster();
                  // Reader2Struct maps the leading columns of the raw row into Master. The raw
                  // array txt is kept for the joined columns that come after them.
                  IOMaster.Reader2Struct(txt, ref Master);

                  // 表示
                  string strProofContent;
                  bool bProofCheck = false;
                  strProofContent = CommonDefine.s_UndecidedString;
                  // Sends EM_SETCUEBANNER to txtInput3 with the undecided text as grey placeholder
                  // text. The wParam of 0 means the placeholder is hidden once the box has focus.
                  CommonMotions.SendMessage(this.txtInput3.Handle, CommonDefine.EM_SETCUEBANNER, (IntPtr)(bProofCheck ? 1 : 0), strProofContent);

                  // 社員コード
                  m_dispControl[(int)DispCtrl.PersonCode].Text = string.Format("{0}", Master.PersonCode);
                  
                  //氏名(漢字) 
                  m_dispControl[(int)DispCtrl.PersonName1].Text = Master.PersonName;
                  if (Master.PersonName.Length > 0)
                  {
                    int index = Master.PersonName.IndexOf("　", 1);  // 下位をスペースで区切る
                    if (index > 0)
                    {
                      // 上位1
                      m_dispControl[(int)DispCtrl.PersonName1].Text = Master.PersonName.Substring(0, index);
                      // 下位2
                      m_dispControl[(int)DispCtrl.PersonName2].Text = Master.PersonName.Substring(index + 1);
                    }
                  }
                
                  // 入社日
                  if (Master.StartDate.Date != DateTime.MinValue.Date )
                  {
                    // MinValue marks an unset start date. Only a real date is shown and used to
                    // compute the working period.
                    m_dispControl[(int)DispCtrl.StartDate].Text = Master.StartDate.ToShortDateString();
                    this.SetWorkingPeriod(Master.StartDate);
                  }
                
                  // 退社日
                  if (Master.EndDate.Date != DateTime.MinValue )
                  {
                    // DateTime.MinValue already has a zero time part, so this check matches the
                    // Date-to-Date comparisons used for the other fields.
                    m_dispControl[(int)DispCtrl.EndDate].Text = Master.EndDate.ToShortDateString();
                  }

                  // ﾊﾟｽﾜｰﾄﾞ
                  m_dispControl[(int)DispCtrl.PassWord].Text = Master.PassWord;

                  // 所属係
                  m_dispControl[(int)DispCtrl.SecurityManegement].Text = Master.SecurityManagement.ToString();

                  // 掲示欄
                  ((ComboBoxEX)m_dispControl[(int)DispCtrl.LedgerFlg]).SelectedValue = Master.LedgerFlg;
                  
                  // 部門
                  ((ComboBoxEX)m_dispControl[(int)DispCtrl.Department]).SelectedValue = Master.DepartmentCode;
                  // Keeps the department as loaded from the database, separate from the combo box
                  // value, which the user may later change.
                  this.m_DBDepartment = Master.DepartmentCode;

                  // 表示文字列
                  m_dispControl[(int)DispCtrl.DisplayString].Text = Master.DisplayString;

                  // 印鑑印字名
                  m_dispControl[(int)DispCtrl.SealPrintName].Text = Master.SealPrintName;

                  // 社員権限
                  ((ComboBoxEX)m_dispControl[(int)DispCtrl.SecManage]).SelectedValue = Master.SecCode;

                  // 取得した値から、序列が入っている場所を割り出す
                  int e = Enum.GetNames(typeof(IOMPersonInCharge.ColumnCnt)).Length;
                  // The joined columns follow the master columns, so this relies on ColumnCnt
                  // having one name per PERSONINCHARGEMASTER column. If it has 40 names, SECNAME
                  // is at index 40, SECRANK at 41 and SECRANGE at 42. A missing SECURITYMASTER row
                  // leaves these values empty before cnvInt converts them.
                  int rank = CommonMotions.cnvInt(txt[e + 1]);

                  // Passes the joined SECRANK value, not a field of Master.
                  this.SetSecRankString(rank);

                  // 通勤距離
                  m_dispControl[(int)DispCtrl.CommutingDistance].Text = Master.CommutingDistance.ToString("0.0");

                  // 通勤交通費
                  m_dispControl[(int)DispCtrl.CommuteCosts].Text = Master.CommuteCosts.ToString("#,0");

                  // 氏名(ｶﾅ)
                  m_dispControl[(int)DispCtrl.PersonNameKana1].Text = Master.PersonNameKana;
                  // The kana name is split in the same way as the kanji name, on the first
                  // full-width space found at position 1 or later.
                  if( Master.PersonNameKana.Length > 0 )
                  {
                    int index = Master.PersonNameKana.IndexOf("　", 1);  // 下位をスペースで区切る
                    if( index > 0 )
                    {
                      // 上位1
                      m_dispControl[(int)DispCtrl.PersonNameKana1].Text = Master.PersonNameKana.Substring(0, index);
                      // 下位2
                      m_dispControl[(int)DispCtrl.PersonNameKana2].Text = Master.PersonNameKana.Substring(index + 1);
                    }
                  }
                
                  // 性別
                  if( Master.Sex == 0 )
                  {
                    // Sex value 0 selects radioButton1; any other value selects radioButton2.
                    this.radioButton1.Checked = true;
                  }
                  else
                  {
                    this.radioButton2.Checked = true;
                  }
                  
                  // 血液型
                  ((ComboBoxEX)m_dispControl[(int)DispCtrl.BloodType]).SelectedValue = Master.BloodType;     

                  // 生年月日
                  if( Master.Birthday.Date != DateTime.MinValue.Date )
                  {
                    m_dispControl[(int)DispCtrl.Birthday].Text = Master.Birthday.ToShortDateString();
                    this.SetAge(Master.Birthday);
                  }

                  // 郵便番号
                  m_dispControl[(int)DispCtrl.ZipCode].Text = Master.ZipCode;
                  
                  // 住所１
                  m_dispControl[(int)DispCtrl.Address1].Text = Master.Address1;

                  // 住所２
                  m_dispControl[(int)DispCtrl.Address2].Text = Master.Address2;

                  // 住所３
                  m_dispControl[(int)DispCtrl.Address3].Text = Master.Address3;
                  
                  // 電話番号
                  m_dispControl[(int)DispCtrl.PhoneNumber].Text = Master.PhoneNumber;
                  
                  // 緊急連絡先番号
                  m_dispControl[(int)DispCtrl.EmgPhoneNumber].Text = Master.EmgPhoneNumber;
                  
                  // 緊急連絡先
                  m_dispControl[(int)DispCtrl.EmgContact].Text = Master.EmgContact;
                  
                  // 振休
                  if( Master.PaidDayOffFlg == 0 )
                  {
                    // PaidDayOffFlg value 0 selects radioButton3; any other value selects
                    // radioButton4.
                    this.radioButton3.Checked = true;
                  }
                  else
                  {
                    this.radioButton4.Checked = true;
                  }

                  // f is the joined SECRANGE column, read by position just like the rank.
                  int f = CommonMotions.cnvInt(txt[e + 2]);
                  this.RefDepartmentData( f );

                  // These three grids query by m_PersonCode rather than by the loaded record. They
                  // run while the qualification handlers are still detached, so filling
                  // dgvQualification does not raise CellEnter or CellValidated.
                  DisplaySalaryGrid();
                  DisplayAssignmentGrid();
                  DisplayQualificationGrid();
                  
                  // 有給残
                  m_dispControl[(int)DispCtrl.VacationDays].Text = Master.PaidVacationDays.ToString("0.0");
                  // 有給(前年残)
                  m_dispControl[(int)DispCtrl.VacationDaysPrev].Text = Master.PaidVacationDaysPrev.ToString("0.0");
                  
                  // 就業時間区分
                  this.cmbWorkingType.SelectedValue = Master.WorkingCode;

                  // The change flag is cleared only after every field has been filled, so the
                  // freshly loaded screen starts out as unchanged.
                  m_bChengeAns = false;

                  return true;
                }
                }

                // Reached when the query fails or finds no row for m_PersonCode. The caller then
                // gets false, and no field has been written.
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                IOMaster.close();
                IOMaster = null;

                // イベントを復活させる
                cmbSecManage.SelectedValueChanged += new EventHandler(cmbSecManage_SelectedValueChanged);
                // These handlers are re-added here in finally, so they are restored even when
                // loading throws or finds nothing.
                dgvQualification.CellEnter += new DataGridViewCellEventHandler(dgvQualification_CellEnter);
                dgvQualification.CellValidated += new DataGridViewCellEventHandler(dgvQualification_CellValidated);
            }
        }
        
        /// <summary>
        /// メンテナンス入力値を「就業時間区分」に設定して表示します。
        /// </summary>
        private void SetcmbWorkingType()
        {
            IOMWorkingTime IOMaster = new IOMWorkingTime();

            try
            {
                // TextChanged is detached so that clearing DataSource, Items and Text does not
                // raise it. finally re-attaches it even when the query fails and the method
                // returns early, which leaves the combo box empty.
                this.cmbWorkingType.TextChanged -= this.cmbWorkingType_TextChanged;
                this.cmbWorkingType.DataSource = null;
                this.cmbWorkingType.Items.Clear();
                this.cmbWorkingType.Text = "";

                // Only working-time rows that are not deleted are offered, in display order.
                string SQL = " Where DeleteFlg = 0 Order By DisplayOrder";
                List<WorkingTime> lstMaster = new List<WorkingTime>();
                if (IOMaster.SelectAction(SQL, ref lstMaster, true) == false)
                {
                    return;
                }

                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                // A leading (0, "") entry gives a blank choice, so two working-time rows produce
                // three entries, with code 0 meaning none is selected.
                list.Add(new KeyValuePair<int, string>(0, ""));
                foreach (WorkingTime item in lstMaster)
                {
                    KeyValuePair<int, string> value = new KeyValuePair<int, string>(item.WorkingCode, item.WorkingName);
                    list.Add(value);
                }
                // Binds the assembled key/value list to cmbWorkingType.
                ComboBoxAction.InitDataSetCombBox(cmbWorkingType, list, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOMaster.close();
                IOMaster = null;
                this.cmbWorkingType.TextChanged += this.cmbWorkingType_TextChanged;
            }
        }

        /// <summary>
        /// 就業時間区分を元に、始業時間と終業時間を表示します。
        /// </summary>
        private void SetWorkingValue()
        {
            IOMWorkingTime IOMaster = new IOMWorkingTime();

            try
            {
                this.lblStartTime.Text = string.Empty;
                this.lblCompTime.Text = string.Empty;
                // The labels are cleared first, so a failed lookup or an exception leaves them
                // blank rather than showing the times of the previous selection.
                int WorkingCoe = CommonMotions.cnvInt(this.cmbWorkingType.SelectedValue);

                StringBuilder sb = new StringBuilder();
                // The WHERE clause comes from CreatePrimarykeyString for the selected code, and
                // that one WorkingTime row is read into Master.
                sb.Append(IOMaster.CreatePrimarykeyString(WorkingCoe));
                WorkingTime Master = new WorkingTime();
                if (IOMaster.SelectAction(sb.ToString(), ref Master, true) == false)
                {
                    return;
                }

                // 表示
                this.lblStartTime.Text = string.Format("{0:00}:{1:00}", Master.StartTime.Hour, Master.StartTime.Minute);
                // Hours and minutes are zero-padded, so a start at 8:05 shows as "08:05".
                this.lblCompTime.Text = string.Format("{0:00}:{1:00}", Master.CompTime.Hour, Master.CompTime.Minute);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOMaster.close();
                IOMaster = null;
            }
        }

        /// <summary>勤続年月表示</summary>
        /// <param name="date">入社日</param>
        private void SetWorkingPeriod(DateTime date)
        {
            try
            {
                // The text is cleared first, so an unset date or an error leaves the field empty.
                m_dispControl[(int)DispCtrl.WorkingPeriod].Text = string.Empty;
                if (date.Date == DateTime.MinValue.Date)
                {
                    return;
                }

                // e is the number of whole elapsed years from the start date to today.
                int e = DateTimeUtil.GetElapsedYears(date, DateTime.Today);
                // Only the months beyond whole years are kept. If 27 months have elapsed, m is 3,
                // and with two full years the text reads "02年 03ヵ月".
                int m = DateTimeUtil.GetElapsedMonths(date, DateTime.Today) % 12;

                // 表示
                m_dispControl[(int)DispCtrl.WorkingPeriod].Text = string.Format("{0}年 {1}ヵ月", e.ToString("00"), m.ToString("00"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>年齢表示</summary>
        /// <param name="date">日付</param>
        private void SetAge(DateTime date)
        {
            // The age box is cleared first; an unset birthday leaves it empty, and otherwise the
            // elapsed whole years are shown as two digits, such as "05 歳".
            try
            {
                m_dispControl[(int)DispCtrl.Age].Text = string.Empty;
                if (date.Date == DateTime.MinValue.Date)
                {
                    return;
                }

                // 表示
                m_dispControl[(int)DispCtrl.Age].Text = string.Format("{0} 歳", DateTimeUtil.GetElapsedYears(date, DateTime.Today).ToString("00"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>給与グリッド表示</summary>
        private void DisplaySalaryGrid()
        {
            // Salary history for m_PersonCode is listed newest first; the MinValue date passed to
            // CreatePrimarykeyString builds the key clause for this person.
            IOMPersonSalary IOMaster = new IOMPersonSalary();
            DataGridView dgv = this.dgvSalary;

            try
            {
                dgv.Rows.Clear();
                
                // 社員ｺｰﾄﾞを使用してグリッドに表示する
                string SQL = IOMaster.CreatePrimarykeyString(m_PersonCode, DateTime.MinValue);
                SQL = SQL + " ORDER BY StartDate DESC";
                
                List<PersonSalaryMaster> lstMaster = new List<PersonSalaryMaster>();    
                // The return value is not checked. On failure the list stays empty and the grid
                // shows only padding rows.
                IOMaster.SelectAction(SQL, ref lstMaster, true);

                foreach (PersonSalaryMaster MasterItem in lstMaster)
                {
                    // Cells are start date, monthly salary and yearly salary, with thousands
                    // separators, so 250000 shows as "250,000".
                    dgv.Rows.Add
                        ( new object[] 
                        { 
                          MasterItem.StartDate.ToShortDateString(),
                          MasterItem.MonthlySalary.ToString("#,0"),
                          MasterItem.YearSalary.ToString("#,0"),
                        }
                        );
                }

                // The grid is scrolled to the top only when real rows exist, because setting the
                // first displayed row on an empty grid is not valid.
                if (lstMaster.Count > 0)
                {
                    dgv.FirstDisplayedScrollingRowIndex = 0;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOMaster.close();
                IOMaster = null;
                // Runs even after an error: it pads the grid to four rows and then marks every
                // cell read-only, padding rows included.
                this.GridPaddingRow(dgvSalary, 4);
                foreach (DataGridViewRow row in dgv.Rows)
                {
                  foreach( var cell in row.Cells)
                  {
                    ((DataGridViewCell)cell).ReadOnly = true;
                  }
                }
            }
        }

        /// <summary>配属グリッド表示</summary>
        private void DisplayAssignmentGrid()
        {
            // Works like DisplaySalaryGrid, but lists department assignments for m_PersonCode
            // newest first and pads the grid to five rows.
            IOMChgChargeDep IOMaster = new IOMChgChargeDep();
            DataGridView dgv = this.dgvAssignment;
            try
            {
                dgv.Rows.Clear();

                // 社員ｺｰﾄﾞを使用してグリッドに表示する
                string SQL = IOMaster.CreatePrimarykeyString(m_PersonCode, DateTime.MinValue);
                SQL = SQL + " ORDER BY StartDate DESC";
                
                List<ChgChargeDep> lstMaster = new List<ChgChargeDep>();    
                IOMaster.SelectAction(SQL, ref lstMaster, true);

                foreach (ChgChargeDep MasterItem in lstMaster)
                {
                    // Cells are start date, department name and department code, in that order.
                    dgv.Rows.Add
                        ( new object[] 
                        { 
                          MasterItem.StartDate.ToShortDateString(),
                          MasterItem.DepartmentName,
                          MasterItem.DepartmentCode,
                        }
                        );
                }

                if (lstMaster.Count > 0)
                {
                    dgv.FirstDisplayedScrollingRowIndex = 0;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOMaster.close();
                IOMaster = null;
                // Padding and the read-only marking happen in finally, so they are applied even
                // when the query throws.
                this.GridPaddingRow(dgvAssignment, 5);
                foreach (DataGridViewRow row in dgv.Rows)
                {
                  foreach( var cell in row.Cells)
                  {
                    ((DataGridViewCell)cell).ReadOnly = true;
                  }
                }
            }
        }

        /// <summary>資格グリッド表示</summary>
        private void DisplayQualificationGrid()
        {
            IOPersonQualification IOMaster = new IOPersonQualification();
            DataGridView dgv = this.dgvQualification;
            try
            {
                dgv.Rows.Clear();

                // 社員ｺｰﾄﾞを使用してグリッドに表示する

                StringBuilder sql = new StringBuilder();
                // The qualification name comes from qualificationmaster when a master row matches
                // on DCode and QCode; otherwise the person's own free-text Qualification is used.
                // The select order fixes the positions read below: 0 PersonCode, 1 SeqNo, 2 DCode,
                // 3 QCode, 4 DateOfAcquisition, 5 Qualification, 6 Notes.
                sql.Append( "Select" ) ;
                sql.Append( " A.PersonCode" ) ;
                sql.Append( ", A.SeqNo" ) ;
                sql.Append( ", A.DCode" ) ;
                sql.Append( ", A.QCode" ) ;
                sql.Append( ", A.DateOfAcquisition" ) ;
                sql.Append( ", (CASE WHEN B.Qualification is null" ) ;
                sql.Append( "        THEN A.Qualification" ) ;
                sql.Append( "        ELSE B.Qualification END) As Qualification" ) ;
                sql.Append( ", A.Notes" ) ;

                sql.Append( " From personqualification As A" ) ;
                sql.Append( "      Left Join qualificationmaster As B" ) ;
                sql.Append( "            On B.DCode = A.DCode" ) ;
                sql.Append( "            And B.Qcode = A.Qcode" ) ;

                sql.Append(" Where");
                // Entries are listed with the most recent acquisition date first, and SeqNo breaks
                // ties.
                sql.AppendFormat(" A.PersonCode = {0}", m_PersonCode);
                sql.Append(" ORDER BY DateOfAcquisition Desc, SeqNo");

                ArrayList lst = new ArrayList();
                IOMaster.ExecuteReader( sql.ToString() , ref lst, true);

                // Cell 0 gets the date, cell 1 the qualification name and cell 2 the notes. Cells
                // 3 and 4 hold DCode and QCode padded to five digits, so 12 becomes "00012".
                foreach (object[] item in lst) 
                {
                  var ints= dgv.Rows.Add(1);
                  
                  DateTime tmpDate = CommonMotions.cnvDate(item[4]);
                  // A date that converts to MinValue is left blank rather than shown as the
                  // minimum date.
                  if (tmpDate != DateTime.MinValue.Date)
                    dgv.Rows[ints].Cells[0].Value = tmpDate.ToShortDateString() ;

                  dgv.Rows[ints].Cells[1].Value = CommonMotions.cnvString(item[5]);
                  dgv.Rows[ints].Cells[2].Value = CommonMotions.cnvString(item[6]);
                  var tmp = CommonMotions.cnvInt(item[2]);
                  dgv.Rows[ints].Cells[3].Value = tmp.ToString("00000");
                  tmp = CommonMotions.cnvInt(item[3]);
                  dgv.Rows[ints].Cells[4].Value = tmp.ToString("00000");
                }
                // An empty grid skips scrolling, because there is no row or column to scroll to.
                // finally still pads it to five rows.
                if (dgv.RowCount < 1) 
                     return;

                dgv.FirstDisplayedScrollingRowIndex = 0;
                dgv.FirstDisplayedScrollingColumnIndex = 0;
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOMaster.close();
                IOMaster = null;
                // Every cell becomes read-only first. Columns 0 and 1 are reopened only when both
                // code cells (3 and 4) convert to 0, meaning the entry is not linked to a master
                // qualification. Column 2 is always editable. For example, a row with DCode
                // "00003" keeps columns 0 and 1 locked.
                this.GridPaddingRow(dgvQualification, 5);
                foreach (DataGridViewRow row in dgv.Rows)
                {
                  foreach( DataGridViewCell cell in row.Cells)
                  {
                    cell.ReadOnly = true;
                    switch(cell.ColumnIndex)
                    {
                      case 0:   // 取得日
                      case 1:   // 区分
                        if (( CommonMotions.cnvInt(row.Cells[3].Value) == 0 ) &&
                            ( CommonMotions.cnvInt(row.Cells[4].Value) == 0 ))
                        {
                          cell.ReadOnly = false;
                        }
                        break;
                      case 2:   // 資格名
                        cell.ReadOnly = false;
                        break;
                    }
                  }
                }
            }
        }

        /// <summary>グリッドにデータがなくてもグリッド行数指定でパディング行を挿入</summary>
        private void GridPaddingRow(DataGridView dgv, int PadRowCount)
        {
            try
            {
                // n is the shortfall. A grid with 2 rows padded to 5 gets 3 blank rows, and a grid
                // already at or above the target is left as it is.
                int n = PadRowCount - dgv.RowCount;

                if( n > 0 )
                {
                    dgv.RowCount = dgv.RowCount + n ;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>他所属登録者リスト・グリッド表示</summary>
        private void DisplayRefDepartmentGrid( int SecRange )
        {
            IOMDepartment IOMaster = new IOMDepartment();
            // The first and second entries of SecurityRangeList supply the keys for the
            // all-departments range and the partial range.
            int kengenAll = CommonDefine.SecurityRangeList[0].Key;
            int kengenPart = CommonDefine.SecurityRangeList[1].Key;

            DataGridView dgv = this.dgvRefDepartment;
            try
            {
                dgv.Rows.Clear();
 
                // With the all-departments range, every department is listed in display order,
                // except the one selected in cmbDepartment.
                if( SecRange == kengenAll )
                {
                  // 全画面参照可能
                  List<DepartmentMaster> lstMaster = new List<DepartmentMaster>();
                  string SQL = " ORDER BY DISPLAYORDER";
                  if (IOMaster.SelectAction(SQL, ref lstMaster, true) == false)
                  {
                      return;
                  }
                  foreach (DepartmentMaster item in lstMaster)
                  {
                    if( item.DepartmentCode != CommonMotions.cnvInt(cmbDepartment.SelectedValue) )
                    {
                      // 担当部署は表示除外
                      dgv.Rows.Add( new object[] { item.DepartmentCode, item.DepartmentString } );
                    }
                  }
                }
                else if( SecRange == kengenPart )
                {
                  // 編集画面表示時は部門が選択リスト「部門」と同じになる為、権限に登録してある部門に変更したうえで参照担当部門リストを取得する。
                  List<KeyValuePair<int, string>> lst = new List<KeyValuePair<int, string>>();
                  // With the partial range, the departments come from GetRefDepartment, using the
                  // person code shown in lblPersonCode and the security code selected in
                  // cmbSecManage. The selected department is again left out.
                  int PersonCode = CommonMotions.cnvInt(lblPersonCode.Text);
                  int sec = CommonMotions.cnvInt(cmbSecManage.SelectedValue);
                  if( !ClsSecurityPermission.GetRefDepartment(PersonCode, ref lst, true, sec) )
                  {
                    return;
                  }
                  
                  for (int i = 0; i < lst.Count; i++)
                  {
                    if( lst[i].Key != CommonMotions.cnvInt(cmbDepartment.SelectedValue) )
                    {
                      // 担当部署は表示除外
                      dgv.Rows.Add( new object[] { lst[i].Key, lst[i].Value } );
                    }
                  }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOMaster.close();
                IOMaster = null;
                // Padding is applied only for the two known ranges. Any other range leaves the
                // grid empty, with no blank rows.
                if( ( SecRange == kengenAll ) || ( SecRange == kengenPart ) )
                {
                  this.GridPaddingRow(dgvRefDepartment, 4);
                }

                foreach (DataGridViewRow row in dgv.Rows)
                {
                  foreach( object item in row.Cells)
                  {
                    ((DataGridViewCell)item).ReadOnly = true;
                  }
                }
            }
        }

        /// <summary>日付フィールド入力≪Leave≫</summary>
        /// <param name="txtbox"></param>
        private void InputDateField(TextBox txtbox)
        {
            try
            {
                // Does nothing unless a date edit has been flagged. An invalid date returns early,
                // leaving the flag set and the text as typed, so the next Leave checks it again.
                if (this.m_bDateChange == false)
                {
                    return;
                }

                // An empty box keeps MinValue, which makes SetWorkingPeriod and SetAge clear their
                // derived fields.
                DateTime days = DateTime.MinValue;
                if (txtbox.Text.Length > 0)
                {
                    if (!CommonMotions.chkDate(txtbox.Text.ToString()))
                    {
                        return;
                    }

                    days = CommonMotions.cnvDate(txtbox.Text);
                    // A valid entry is rewritten in short date form, so every accepted spelling
                    // ends up shown the same way.
                    txtbox.Text = days.ToShortDateString();
                }

                // Marks the screen as changed and consumes the date-change flag, so leaving the
                // box again without editing does nothing.
                m_bChengeAns = true;
                this.m_bDateChange = false;

                int index = -1;
                // The TextBox is matched by reference against the stored controls to decide which
                // derived value to refresh.
                if (txtbox == (TextBox)m_dispControl[(int)DispCtrl.StartDate])
                {
                    index = (int)DispCtrl.StartDate;
                }
                else if (txtbox == (TextBox)m_dispControl[(int)DispCtrl.Birthday])
                {
                    index = (int)DispCtrl.Birthday;
                }

                switch (index)
                {
                    case (int)DispCtrl.StartDate:
                        // The employee code is proposed from the typed start date before the
                        // working period is recalculated.
                        this.InitStartDateInput(txtbox);
                        this.SetWorkingPeriod(days);
                        break;
                    case (int)DispCtrl.Birthday:
                        this.SetAge(days);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>入社日を入力したら、社員コードを予測して初期入力</summary>
        /// <param name="txtbox">入社日の入力テキストボックス</param>
        private void InitStartDateInput(TextBox txtbox)
        {
            try
            {
                // 社員コードが設定済みなら、処理しない
                if (this.lblPersonCode.Text.Length > 0)
                {
                    // An employee code that is already set is never replaced. Only a new person
                    // with no code gets a proposal.
                    return;
                }

                DateTime day = CommonMotions.cnvDate(txtbox.Text);
                if (day.Date == DateTime.MinValue.Date)
                {
                    return;
                }

                // Builds the start month as "yyyy/MM", which GetMaxPersonCode uses to find the
                // largest existing code for that month.
                string date = day.Year.ToString("0000") + "/" + day.Month.ToString("00");

                // 入社年月から、該当する最大の社員コードを求める
                int maxPerson = this.GetMaxPersonCode(date);
                // A result of 0 means no code exists for that month. The first code is then the
                // month digits with the slash removed plus "01", giving eight digits.
                if (maxPerson == 0)
                {
                    // 該当社員コードが無い場合は、その入社年月の1番とする
                    m_dispControl[(int)DispCtrl.PersonCode].Text = date.Replace("/", "") + string.Format("{0:00}", 1);
                }
                else
                {
                    // 該当社員があった場合は、その最大値を求め、+1をする
                    m_dispControl[(int)DispCtrl.PersonCode].Text = string.Format("{0:00000000}", maxPerson + 1);
                }

                // 新規登録モードかつ、入社日を変更したら、初期パスワードを社員コードに合わせる
                if (m_dispControl[(int)DispCtrl.EditMode].Text.Trim().Equals(CommonDefine.EditModeStringNew))
                {
                    // Only in new-entry mode is the initial password made equal to the proposed
                    // employee code.
                    this.m_dispControl[(int)DispCtrl.PassWord].Text = this.m_dispControl[(int)DispCtrl.PersonCode].Text;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

    }
}
