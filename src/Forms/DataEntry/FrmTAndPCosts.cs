/*
 * Backs a monthly expense-entry screen in which six grids, one per tab, each hold one data type
 * (1–6) of a single person's cost rows for a chosen "yyyy/MM" month. Loading queries
 * CostDataOfPerson for the person, month and type, then writes one or more grid rows per calendar
 * day and refreshes the tab's three payment-type totals. Editing is locked or unlocked from how
 * the target month compares with the current month. Saving validates every grid, deletes the
 * person's month in one transaction, reinserts every priced row from all six grids, and only then
 * rebuilds ledger data.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using ProcessManagement.Common;
    using ProcessManagement.DataModel;
    using ProcessManagement.DB.IOAccess;
    using ProcessManagement.Forms.CustomControls;
    using ProcessManagement.Forms.SubForms;

    public partial class FrmTAndPCosts : Form
    {
        /// <summary>
        /// Fills in the department combo from the person's assignment for the target year, but only
        /// when a person is known and no department is chosen yet. Both of those early exits count
        /// as success. It returns false only when the query fails, finds no row or throws.
        /// </summary>
        private bool SetPerosonToDepartment()
        {
            IOMPersonInCharge ioMPersonInCharge = new IOMPersonInCharge();
            try
            {
                //担当者コードを取得
                int PersonCode = this.GetConstructionPersonCode();
                if (PersonCode < 1)
                {
                    //担当者コードが取得できない場合は終了
                    return true;
                }
                //活動対象年
                int TargetYear = this.GetTargetCount();
                //部署が選択済みの場合は終了
                if (this.GetDepartmentCode() > 0)
                {
                    return true;
                }
                StringBuilder sSql = new StringBuilder();
                // The year and person code go into the assignment query; passing DateTime.MinValue
                // appears to leave the date condition open.
                CommonMotions.CreateMan2DepInfoSQL(ref sSql, TargetYear, PersonCode, DateTime.MinValue);
                ArrayList reList = new ArrayList();
                if (!ioMPersonInCharge.ExecuteReader(sSql.ToString(), ref reList, true))
                {
                    return false;
                }
                if (reList.Count < 1)
                {
                    return false;
                }
                // Only the first returned record is used, and its column 2 holds the department
                // code.
                object[] objRec = (object[])reList[0];
                PersonInChargeMaster rec = new PersonInChargeMaster();
                rec.DepartmentCode = CommonMotions.cnvInt(objRec[2]);
                // The TextChanged handler is detached while SelectedValue is set, so
                // cmbDepartment_TextChanged does not run for this programmatic change. It is
                // reattached straight after.
                this.cmbDepartment.TextChanged -= new EventHandler(this.cmbDepartment_TextChanged);
                this.cmbDepartment.SelectedValue = rec.DepartmentCode;
                // cmbDepartment_Value is kept equal to the combo's value, so other code reading
                // the field sees the department set here.
                cmbDepartment_Value = rec.DepartmentCode;
                this.cmbDepartment.TextChanged += new EventHandler(this.cmbDepartment_TextChanged);
                // The person list is rebuilt after the department changes, so it matches the new
                // department.
                this.SetcmbPersons();
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
            finally
            {
                // The person-in-charge accessor is closed on every path, including the early
                // returns inside try.
                ioMPersonInCharge.close();
                ioMPersonInCharge = null;
            }
        }

        /// <summary>
        /// Sets the widths of columns 3, 4 and 13 in all six grids. With bNormal true they go back
        /// to the base widths in m_CellSize. Otherwise any spare width of dgvPage1 is shared
        /// equally among those three columns.
        /// </summary>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            try
            {
                int Sizecnt = 0;
                if (!bNormal)
                {
                    int CalSize = 0;
                    // Sums the base widths of all dgvPage1 columns. For example, with a grid 1,000
                    // wide and base widths adding up to 910, the spare 90 gives each of the three
                    // columns 30 extra.
                    for (int i = 0; i < this.dgvPage1.ColumnCount; i++)
                    {
                        CalSize += m_CellSize[i];
                    }
                    // When the base widths already exceed the visible width, no column is widened,
                    // and the grids keep their current widths.
                    if (CalSize > this.dgvPage1.Width)
                    {
                        return;
                    }
                    // Integer division drops the remainder, so up to two pixels of spare width
                    // stay unused.
                    Sizecnt = (this.dgvPage1.Width - CalSize) / 3;
                }
                // dgvPage1's width and m_CellSize are used for all six grids, so the grids are
                // assumed to share one column layout and width.
                for (int j = 0; j < 6; j++)
                {
                    // The new widths are always computed from the base widths in m_CellSize, so
                    // repeated calls do not add up.
                    int Col3 = m_CellSize[3];
                    int Col4 = m_CellSize[4];
                    int Col13 = m_CellSize[13];
                    Col3 += Sizecnt;
                    Col4 += Sizecnt;
                    Col13 += Sizecnt;
                    this.m_dispGridControl[j].Columns[3].Width = Col3;
                    this.m_dispGridControl[j].Columns[4].Width = Col4;
                    this.m_dispGridControl[j].Columns[13].Width = Col13;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Builds an empty month: one row per day 1..LastDays, with the label "N日" in column 0 and
        /// the day number in column 1. Saving and deleting later read the day from column 1.
        /// </summary>
        private void SetGridInit(DataGridViewEX dgv, int LastDays)
        {
            try
            {
                //日付列
                for (int i = 1; i <= LastDays; i++)
                {
                    dgv.Rows.Add(new object[] { string.Format("{0}日", i), i });
                }
                dgv.Enabled = true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// グリッドロック
        /// </summary>
        /// <param name="TargetTab"></param>
        private void LockGrid(int TargetTab)
        {
            // Decides read-only mode for one tab from the target month compared with the previous
            // calendar month. A later month stays editable. The previous month becomes locked once
            // GetWeekOfMounth for today exceeds 2. Earlier months are locked. Person code 20160701
            // is never locked by month.
            try
            {
                //対象年月を取得
                string targetMonth = this.GetTargetMonth();               
                //担当者コードを取得
                int PersonCode = this.GetConstructionPersonCode();
                //※コンボボックスを利用していない場合
                if (PersonCode == 0)
                {
                    //見るモードロック
                    SeeModeLock(TargetTab,true);
                    // With no person code, the tab is always locked before any month test.
                    return;
                }
                //データグリッド取得
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = this.m_dispGridControl[TargetTab];
                //先月を取得
                DateTime LastMonthDate = DateTime.Now.AddMonths(-1);
                //対象年月
                string TargetDate = string.Format("{0}/{1}", LastMonthDate.Year, LastMonthDate.Month.ToString("00"));
                //対象年月と先月を比較
                int GetDifference = string.Compare(targetMonth, TargetDate);
                //同じ場合
                if (GetDifference == 0)
                {
                    //見るモードロック解除
                    SeeModeLock(TargetTab, false);
                    //担当者特例のためのif文
                    if (PersonCode != 20160701)
                    //通常のロック
                    {
                        //先月が締日後
                        if (DateTimeUtil.GetWeekOfMounth(DateTime.Now) > 2)
                        {
                            //見るモードロック                       
                            SeeModeLock(TargetTab, true);
                            return;
                        }
                    }
                    else
                    //担当者特例のロック
                    {
                        //先月が締日後
                        if (DateTimeUtil.GetWeekOfMounth(DateTime.Now) > 2)
                        {
                            //見るモードロック解除
                            SeeModeLock(TargetTab, false);
                            return;
                        }
                    }
                    return;
                }
                //先月より大きい場合は今月の場合
                if (GetDifference > 0)
                {
                    //見るモードロック解除
                    SeeModeLock(TargetTab, false);
                    return;
                }
                else
                {
                    //担当者特例のためのif文
                    if (PersonCode != 20160701)
                    //通常のロック
                    {
                        //過去年月の場合はロック
                        SeeModeLock(TargetTab, true);
                        return;
                    }
                    else
                    //担当者特例のロック
                    {
                        //見るモードロック解除
                        SeeModeLock(TargetTab, false);
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Reloads all six tabs through one cost-data accessor. When m_EditLock is set, each tab is
        /// forced read-only after it loads, whatever LockGrid would decide.
        /// </summary>
        private void SetGridData()
        {
            IOCostDataOfPerson ioCostDataOfPerson = new IOCostDataOfPerson();
            try
            {
                for (int i = 0; i <= 5; i++)
                {
                    this.SetGridData(ioCostDataOfPerson, i);

                    if (m_EditLock)
                    {
                        SeeModeLock(i,true);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
            finally
            {
                // The shared accessor is closed once after all six tabs have loaded, or after a
                // failure.
                ioCostDataOfPerson.close();
                ioCostDataOfPerson = null;
            }
        }

        /// <summary>
        /// Loads one tab: it queries the person's rows for the target month and the tab's data
        /// type, clears the grid and its totals, then adds rows day by day. A day with no data gets
        /// a single blank row. A day with data gets one row per record in query order. The tab
        /// totals are recomputed at the end.
        /// </summary>
        private void SetGridData(IOCostDataOfPerson CostDB, int TargetTab)
        {
            try
            {
                //対象年月を取得
                string targetMonth = this.GetTargetMonth();
                //担当者コードを取得
                int PersonCode = this.GetConstructionPersonCode();
                //日付分割のため
                string[] strBuff = targetMonth.Split('/');
                //月末日の取得
                int days = DateTime.DaysInMonth(CommonMotions.cnvInt(strBuff[0]), CommonMotions.cnvInt(strBuff[1]));
                //データタイプを取得
                int DateType = this.GetDataType(TargetTab);
                //文のクリア
                StringBuilder SbSQL = new StringBuilder(); ;
                //SELECT
                SbSQL.Append("SELECT"); ;
                // The SELECT order fixes the ObjArray indices read below: 0 day, 1 data type, 2
                // construction code, 3 content, 4 ENTRYPRICE, 5 ENTRYPRICEINTAX, 6 supplier code,
                // 7 supplier name, 8 completion flag, 9 approval flag, 10 slip number, 11 payment
                // type, 12 construction name. Reordering it shifts every index.
                SbSQL.Append(" DATE_FORMAT(Cost.ACTIONDATE, '%d') AS ACTIONDATE");//日
                SbSQL.Append(", Cost.DATATYPE");//データタイプ
                SbSQL.Append(", Cost.CONSTRUCTIONCODE");//工事番号
                SbSQL.Append(", Cost.PAYMENTCONTENT");//内容/費目
                SbSQL.Append(", Cost.ENTRYPRICE");//価格
                SbSQL.Append(", Cost.ENTRYPRICEINTAX");//価格税込み

                SbSQL.Append(", Cost.SUPPLIERSCODE");//業者コード
                SbSQL.Append(", Cost.SUPPLIERSNAME");//業者名
                SbSQL.Append(", Cost.COMPLATEFLG");//完了チェック
                SbSQL.Append(", Cost.APPROVALFLG");//承認チェック
                SbSQL.Append(", Cost.SlipNumber");//伝票番号
                SbSQL.Append(", Cost.PaymentType");//支払い種別

                SbSQL.Append(", BaseDetail.DetailString");//工事名
                //テーブル結合
                SbSQL.Append(" FROM CostDataOfPerson AS Cost");
                // A LEFT JOIN keeps cost rows that have no detail record with DetailNo 2. Their
                // name column comes back null.
                SbSQL.Append(" LEFT JOIN ConstructionBaseInfoDetail AS BaseDetail");
                SbSQL.Append(" ON BaseDetail.ConstructionCode = Cost.ConstructionCode");
                SbSQL.AppendFormat(" And BaseDetail.DetailNo = {0}", 2);

                SbSQL.AppendFormat(" WHERE Cost.PERSONCODE = {0}", PersonCode);
                // The month is passed through EscapeSqlLiteral so that quotes or backslashes in it
                // do not end the string literal.
                SbSQL.AppendFormat(" AND Cost.TargetMonth = '{0}'", EscapeSqlLiteral(targetMonth));
                SbSQL.AppendFormat(" AND Cost.DATATYPE = {0}", DateType);
                //ORDER BY
                SbSQL.Append(" ORDER BY Cost.ACTIONDATE ASC, Cost.CONSTRUCTIONCODE ASC, Cost.DATAADDCOUNT ASC");
                //指定対象年月DBから値を抽出
                ArrayList reList = new ArrayList();
                // The result flag is not checked. A failed read leaves reList empty, and the tab
                // then gets the blank month layout.
                bool flag = CostDB.ExecuteReader(SbSQL.ToString(), ref reList, true);
                //このタブのﾃﾞｰﾀｸﾞﾘｯﾄﾞをクリアする
                ProcessManagement.Forms.CustomControls.DataGridViewEX TargetGrid = this.m_dispGridControl[TargetTab];
                TargetGrid.Rows.Clear();
                //ラベルのクリア
                for (int i = 0; i < 3; i++)
                {
                    // All three total labels are zeroed first, so a tab that ends up empty shows
                    // zeros.
                    this.m_label_TabTotal[TargetTab, i].Text = "0";
                }
                //明細ﾍｯﾀﾞﾌｫﾝﾄ設定
                TargetGrid.Columns[10].HeaderCell.Style.Font = new System.Drawing.Font("ＭＳ 明朝", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                TargetGrid.Columns[11].HeaderCell.Style.Font = new System.Drawing.Font("ＭＳ 明朝", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));

                //ヘッダ表示変更
                TargetGrid.Columns[15].HeaderCell.Style.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                //ヘッダ表示追加
                TargetGrid.Columns[16].HeaderCell.Style.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                //ヘッダ表示追加
                TargetGrid.Columns[17].HeaderCell.Style.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                //データ抽出がない場合はブランクで縦行を作る
                if (reList.Count == 0)
                {
                    this.SetGridInit(TargetGrid, days);
                    return;
                }
                ArrayList CutReData = new ArrayList();//指定データを日別に抜き出す
                //対象日
                string sDay = string.Empty;
                //支払い種別ボタンの表示値
                string[] FromData = new string[3];
                //チェックボタンの表示値
                string[] CheckData = new string[2];
                //データタイプ番号
                int DataTypeNo = 0;
                //伝票番号
                string SlipNumber = string.Empty;
                //工事参照用ｺｰﾄﾞ
                int ConstructionCode = 0;
                //工事名
                string ConstructionName = string.Empty;
                //支払い種別
                int TypeCode = 0;
                //日単位に捜査
                int addLine;
                // Walks every calendar day, so the grid always covers the whole month even when
                // only some days have data.
                for (int i = 1; i <= days; i++)
                {
                    CutReData.Clear();
                    //対象日を捜査して抜き出し
                    this.SerachTargetData(i, reList, ref CutReData);
                    //抜き出しデータがない場合
                    if (CutReData.Count == 0)
                    {
                        TargetGrid.Rows.Add(new object[] { string.Format("{0}日", i), i });
                    }
                    else
                    {
                        // Only the first row of a day gets the "N日" label in column 0, because
                        // sDay is cleared after each added row. Every row still carries the day
                        // number in column 1.
                        sDay = string.Format("{0}日", i);
                        //1対象日の中を捜査を繰り返す
                        foreach (object[] ObjArray in CutReData)
                        {
                            //工事参照用ｺｰﾄﾞの取得
                            ConstructionCode = CommonMotions.cnvInt(ObjArray[2]);
                            //工事名の取得
                            ConstructionName = string.Empty;
                            // Code 0 means no construction is linked, and the name stays empty
                            // even when the join returned one.
                            if (ConstructionCode != 0)
                            {
                                ConstructionName = CommonMotions.cnvString(ObjArray[12]);
                            }
                            //支払い種別を取得
                            TypeCode = CommonMotions.cnvInt(ObjArray[11]);
                            #region 由来別チェック
                            Array.Clear(FromData, 0, FromData.Length);
                            // Puts a "◆" marker in the button column for the payment type: types
                            // 0, 1 and 2 map to columns 5, 6 and 7. A type outside 0–2 throws, the
                            // catch below logs it, and the rows added so far remain.
                            FromData[TypeCode] = "◆";

                            Array.Clear(CheckData, 0, CheckData.Length);
                            // Completion and approval flags above 0 show as s_CheckString in
                            // columns 16 and 17. Saving turns any non-empty text there back into
                            // 1.
                            if (CommonMotions.cnvInt(ObjArray[8]) > 0)
                            {
                                CheckData[0] = this.s_CheckString;
                            }
                            if (CommonMotions.cnvInt(ObjArray[9]) > 0)
                            {
                                CheckData[1] = this.s_CheckString;
                            }
                           
                            #endregion
                            #region 伝票番号
                            SlipNumber = CommonMotions.cnvString(ObjArray[10]);
                            if (SlipNumber.Length > 0)
                            {
                                // The slip number gets a one-letter prefix made from the data type
                                // minus one. SetCostsRowDataSQL removes that first character again
                                // on save.
                                DataTypeNo = CommonMotions.cnvInt(ObjArray[1]) - 1;
                                SlipNumber = string.Format("{0}{1}", CommonMotions.cnvNumberToAlphaCharacter(DataTypeNo), SlipNumber);
                            }
                            #endregion
                            addLine = TargetGrid.Rows.Add(1);
                            System.Windows.Forms.DataGridViewRow Line = TargetGrid.Rows[addLine];
                            Line.Cells[0].Value = sDay;//日付
                            Line.Cells[1].Value = i.ToString();//日
                            Line.Cells[2].Value = ConstructionCode;//工事参照ｺｰﾄﾞ
                            Line.Cells[3].Value = ConstructionName;//工事名
                            Line.Cells[4].Value = ObjArray[3];//内容/費目
                            Line.Cells[5].Value = FromData[0];//振込み払い
                            Line.Cells[6].Value = FromData[1];//現金払い
                            Line.Cells[7].Value = FromData[2];//その他
                            Line.Cells[8].Value = TypeCode;//支払い種別参照値
                            Line.Cells[9].Value = s_PaymentTypeString[TypeCode];//支払い種別名
                            // Column 10, which totals, validation and saving treat as the priced
                            // amount, receives ENTRYPRICE. Column 11 receives ENTRYPRICEINTAX.
                            // Both are formatted with thousands separators.
                            Line.Cells[10].Value = CommonMotions.cnvDouble(ObjArray[4]).ToString("#,0");//税込金額
                            Line.Cells[11].Value = CommonMotions.cnvDouble(ObjArray[5]).ToString("#,0");//金額
                            Line.Cells[12].Value = CommonMotions.cnvInt(ObjArray[6]);//業者参照コード
                            Line.Cells[13].Value = ObjArray[7].ToString();//業者名
                            Line.Cells[14].Value = 0;
                            Line.Cells[15].Value = SlipNumber;//伝票番号
                            Line.Cells[16].Value = CheckData[0];//完了チェック
                            Line.Cells[17].Value = CheckData[1];//承認チェック
                            // Button cells are coloured to match the values just written.
                            this.SetGridButtonColor( (DataGridViewButtonCell)TargetGrid.Rows[addLine].Cells[5]);
                            this.SetGridButtonColor( (DataGridViewButtonCell)TargetGrid.Rows[addLine].Cells[6]);
                            this.SetGridButtonColor( (DataGridViewButtonCell)TargetGrid.Rows[addLine].Cells[7]);
                            this.SetGridButtonColor( (DataGridViewButtonCell)TargetGrid.Rows[addLine].Cells[16]);
                            this.SetGridButtonColor( (DataGridViewButtonCell)TargetGrid.Rows[addLine].Cells[17]);
                            sDay = string.Empty;
                        }
                    }
                }
                TargetGrid.Enabled = true;
                // Totals are recomputed from the grid that was just filled, not from the query
                // result.
                this.TotalPrice(TargetTab);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Appends to PickupData each row whose day, read from column 0 with its zero padding
        /// parsed away (for example "05" becomes 5), equals GetDay. Every row in DataList is
        /// scanned, and the matches keep their query order.
        /// </summary>
        private void SerachTargetData(int GetDay, ArrayList DataList, ref ArrayList PickupData)
        {
            try
            {
                foreach (object[] Row in DataList)
                {
                    //サーチ日を取得
                    int TempDay = CommonMotions.cnvInt(Row[0]);
                    //日判定
                    if (GetDay >= TempDay)
                    {//抽出サーチ
                        if (GetDay == TempDay)
                        {
                            PickupData.Add(Row);
                        }
                        else if (GetDay < TempDay)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// The person comes from the logged-in user when the person combo is hidden, and from its
        /// selection when it is shown. Any exception gives 0, which callers treat as no person.
        /// </summary>
        private int GetConstructionPersonCode()
        {
            try
            {
                if (!this.cmbConstructionPerson.Visible)
                {
                    return CommonMotions.LoginUserData.PersonCode;
                }
                else 
                {
                    return CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue);
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}", exception.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns 0, meaning no department chosen, when the combo has more than two entries and
        /// the user's rank equals the key at index 3 of SecurityRankList. Otherwise it returns the
        /// selected value, and an exception also gives 0.
        /// </summary>
        private int GetDepartmentCode()
        {
            try
            {
                int sec = 3;
                if (this.cmbDepartment.Items.Count > 2)
                {
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[sec].Key)
                    {
                        return 0;
                    }
                }
                return CommonMotions.cnvInt(this.cmbDepartment.SelectedValue);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}", exception.Message);
                return 0;
            }
        }

        /// <summary>
        /// The month combo's value is used as the "yyyy/MM" string that the query building and date
        /// building here expect. An exception gives an empty string.
        /// </summary>
        private string GetTargetMonth()
        {
            try
            {
                return CommonMotions.cnvString(this.comboBox1.SelectedValue);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}", exception.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Doubles backslashes and then single quotes, so that a value inside a single-quoted SQL
        /// literal is read literally. For example, a'b becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Adds a row under the current row of the selected tab and copies the current row's day
        /// number into column 1 of the new row. The day label in column 0 stays only on the day's
        /// first row. The screen is flagged as changed.
        /// </summary>
        private void CreateNewLineData()
        {
            try
            {
                int TabNo = this.TabControl1.SelectedIndex;
                DataGridViewEX dgv = this.m_dispGridControl[TabNo];
                DataGridViewRow Row = dgv.CurrentRow;
                bool AddState = false;
                // Records beforehand whether the current row is the last one, so the view can
                // scroll down by one and keep the new row visible.
                if ((dgv.RowCount - 1) == dgv.CurrentRow.Index)
                {
                    AddState = true;
                }
                int LineDay = CommonMotions.cnvInt(Row.Cells[1].Value);
                int i = Row.Index + 1;
                // Row.Index of -1, for example when no real row is current, gives 0 and stops the
                // insert.
                if (i == 0)
                {
                    return;
                }
                // CreateNewLine receives i by reference, and the row at the returned index is the
                // one that gets the day.
                dgv.CreateNewLine(ref i);
                dgv.Rows[i].Cells[1].Value = LineDay;
                if (AddState)
                {
                    //スクロールを下げる
                    dgv.FirstDisplayedScrollingRowIndex ++;
                }
                m_bChengeAns = true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// After a confirmation, removes the current row of the selected tab. Every day keeps at
        /// least one row: a day's only row has its data cleared instead of being removed. Nothing
        /// is written to the database until the next save.
        /// </summary>
        private void DeleteLineData()
        {
            IOCostDataOfPerson ioCostDataOfPerson = new IOCostDataOfPerson();
            try
            {
                int TabNo = this.TabControl1.SelectedIndex;
                DataGridViewEX dgv = this.m_dispGridControl[TabNo];
                DataGridViewRow row = dgv.CurrentRow;
                int index = row.Index;
                if (index < 0)
                {
                    return;
                }
                if (MessageBox.Show(s_DataTypeString[TabNo] + "行を削除します、よろしいでしょうか？", "行削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                //行の日
                int LineDay = CommonMotions.cnvInt(row.Cells[1].Value);
                int SameDayRows = 0;
                //上の行の日が一致
                if ((index != 0) && (LineDay == CommonMotions.cnvInt(dgv.Rows[index - 1].Cells[1].Value)))
                {
                    SameDayRows += 1;
                }
                //下の行の日が一致
                if ((index < (dgv.RowCount - 1)) && (LineDay == CommonMotions.cnvInt(dgv.Rows[index + 1].Cells[1].Value)))
                {
                    SameDayRows += 1;
                }
                //同一日の前後行がない場合(データ不問で削除)
                if (SameDayRows == 0)
                {
                    // The day's only row keeps columns 0 and 1 and has every other cell blanked,
                    // so the day still appears with no data.
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        //日付・日列を除く
                        if ((cell.ColumnIndex != 0) && (cell.ColumnIndex != 1))
                        {
                            cell.Value = "";
                        }
                    }
                }
                else
                {
                    //日の値を次の行に受け渡し
                    string DayVlue = CommonMotions.cnvString(dgv.Rows[index].Cells[0].Value);
                    // A non-empty label means the removed row was the day's first row. Moving the
                    // label to the next row, which is the same day, keeps the day's first visible
                    // row labelled.
                    if (DayVlue.Length != 0)
                    {
                        dgv.Rows[index + 1].Cells[0].Value = DayVlue;
                    }
                    dgv.Rows.RemoveAt(index);
                }
                m_bChengeAns = true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
            finally
            {
                ioCostDataOfPerson.close();
                ioCostDataOfPerson = null;
            }
        }

        /// <summary>
        /// Maps tab index 0–5 to the stored data type 1–6. Any other index gives 0.
        /// </summary>
        private int GetDataType(int CurTabCnt)
        {
            //データタイプの幅を判定
            int DataType = 0;
            switch (CurTabCnt)
            {
                case 0:
                    DataType = 1;
                    break;

                case 1:
                    DataType = 2;
                    break;

                case 2:
                    DataType = 3;
                    break;
                case 3:
                    DataType = 4;
                    break;
                case 4:
                    DataType = 5;
                    break;

                case 5:
                    DataType = 6;
                    break;
            }
            return DataType;
        }

        /// <summary>
        /// Runs a save in order: validate all grids, confirm, then replace the month's rows in the
        /// database. Ledger data is rebuilt only after that succeeds, and the changed flag is
        /// cleared only when every step succeeds.
        /// </summary>
        private bool DataEntryProcess()
        {
            try
            {
                if (!this.DispFeildCheck())
                {
                    return false;
                }
                if (MessageBox.Show("対象年月のデータを登録します、よろしいでしょうか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
                string TargetMonth = this.GetTargetMonth();
                int PersonCode = this.GetConstructionPersonCode();

                if (!EntryGridData())
                {
                    return false;
                }
                //元帳再作成
                ClsChangeLedgerData.MakeLedgerData(PersonCode, TargetMonth);
                // The rebuild from detail rows is an extra step, taken only when both conditions
                // hold.
                if (LedgerIsParent() && CheckTargetConstrction())
                {
                    //明細から工事元帳再作成
                    ReViewLedger();
                }
                m_bChengeAns = false;
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Replaces all of the person's rows for the target month inside one transaction. It first
        /// deletes them, then inserts every grid row across all six tabs whose column 10 amount is
        /// not 0. With no such rows it commits the delete alone, which leaves the month empty.
        /// </summary>
        private bool EntryGridData()
        {
            IOCostDataOfPerson ioCostDataOfPerson = new IOCostDataOfPerson();
            try
            {
                //登録対象年月
                string TargetMonth = this.GetTargetMonth();
                //担当者
                int PersonCode = this.GetConstructionPersonCode();

                ioCostDataOfPerson.connect();
                ioCostDataOfPerson.beginTran();
                //DBの該当明細を削除
                string sConditions = string.Format(" WHERE PersonCode = {0}", PersonCode);
                sConditions += string.Format(" AND TargetMonth = '{0}'", EscapeSqlLiteral(TargetMonth));
                // The delete covers every data type at once. Because of this, rows removed from
                // any tab disappear from the database when the save runs.
                ioCostDataOfPerson.DeleteAction(sConditions, false);

                List<CostDataOfPerson> CMWData = new List<CostDataOfPerson>();
                //タブ分の登録を繰り返し
                for (int i = 0; i <= 5; i++)
                {
                    //1シートのデータグリッド
                    DataGridViewEX dgv = this.m_dispGridControl[i];
                    // addCount restarts at 1 for each tab and rises only for rows that are saved.
                    // For example, priced rows at grid positions 1, 3 and 4 are stored as 1, 2 and
                    // 3, and the ORDER BY used when loading restores that order.
                    int addCount = 1;
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        //税込金額0は対象外
                        if (CommonMotions.cnvInt(row.Cells[10].Value) != 0)
                        {
                            //指定行ﾃﾞｰﾀをレコードへ変換
                            this.SetCostsRowDataSQL(i, row, addCount, ref CMWData);
                            addCount++;
                        }
                    }

                }
                if (CMWData.Count > 0)
                {
                    //追加の実行
                    bool flag2 = ioCostDataOfPerson.InsertAction(CMWData, false);
                    // On an insert failure it shows an error and returns false before commit, so
                    // the earlier delete is not committed.
                    if (!flag2)
                    {
                        System.Windows.Forms.MessageBox.Show("担当者毎経費データ登録に失敗しました。", "登録エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return false;
                    }
                }
                ioCostDataOfPerson.commit();
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
            finally
            {
                ioCostDataOfPerson.close();
                ioCostDataOfPerson = null;
            }
        }

        /// <summary>
        /// Deletes the person's rows whose ActionDate falls in the target month, using the "%Y/%m"
        /// format of ActionDate instead of the TargetMonth column. It then commits, rebuilds ledger
        /// data and clears the changed flag.
        /// </summary>
        private bool RemoveGridData()
        {
            IOCostDataOfPerson ioCostDataOfPerson = new IOCostDataOfPerson();
            try
            {
                //登録対象年月
                string strTargetMonth = this.GetTargetMonth();
                //担当者
                int PersonCode = this.GetConstructionPersonCode();

                ioCostDataOfPerson.connect();
                ioCostDataOfPerson.beginTran();
                //DBの該当明細を削除
                string sConditions = string.Format(" WHERE PersonCode = {0}", PersonCode);
                sConditions += string.Format(" AND DATE_FORMAT(ActionDate,'%Y/%m') = '{0}'", EscapeSqlLiteral(strTargetMonth));
               
                ioCostDataOfPerson.DeleteAction(sConditions, false);
                ioCostDataOfPerson.commit();
                ClsChangeLedgerData.MakeLedgerData(PersonCode, strTargetMonth);
                //完了
                m_bChengeAns = false;
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
            finally
            {
                ioCostDataOfPerson.close();
                ioCostDataOfPerson = null;
            }
        }

        /// <summary>
        /// Converts one grid row into a new CostDataOfPerson record and appends it. ActionDate is
        /// the target month plus "/" and the day from column 1, so day 7 gives "yyyy/MM/7".
        /// </summary>
        private void SetCostsRowDataSQL(int CurTabCnt, DataGridViewRow dgvRow, int Addcnt, ref List<CostDataOfPerson> NewList)
        {
            try
            {
                //対象年月
                string strTargetMonth = this.GetTargetMonth();

                int LineDay = CommonMotions.cnvInt(dgvRow.Cells[1].Value);
                //担当者
                int PersonCode = this.GetConstructionPersonCode();

                CostDataOfPerson row = new CostDataOfPerson();
                row.PersonCode = PersonCode;
                string sActionDate = string.Format("{0}/{1}", strTargetMonth, LineDay.ToString());
                row.ActionDate = CommonMotions.cnvDate(sActionDate);
                row.DataType = this.GetDataType(CurTabCnt);
                row.DataAddCount = Addcnt;
                row.TargetMonth = strTargetMonth;
                row.ConstructionCode = CommonMotions.cnvInt( dgvRow.Cells[2].Value);
                row.SuppliersCode = CommonMotions.cnvInt(dgvRow.Cells[12].Value);
                row.SuppliersName = CommonMotions.cnvString(dgvRow.Cells[13].Value);
                row.PaymentContent = CommonMotions.cnvString(dgvRow.Cells[4].Value);
                row.PaymentType = CommonMotions.cnvInt(dgvRow.Cells[8].Value);

                row.EntryPrice = CommonMotions.cnvInt(dgvRow.Cells[10].Value);
                row.EntryPriceInTax = CommonMotions.cnvInt(dgvRow.Cells[11].Value);
                //伝票番号の先頭文字は消去
                string StringTemp = CommonMotions.cnvString(dgvRow.Cells[15].Value);
                // Drops the one-letter prefix added at load. A value of one character or none
                // leaves SlipNumber unset on the record.
                if (StringTemp.Length > 1)
                {
                    row.SlipNumber = StringTemp.Substring(1);
                }
                // Any text in the completion or approval column is saved as 1, and an empty cell
                // is saved as 0.
                if (CommonMotions.cnvString(dgvRow.Cells[16].Value).Length == 0)
                {
                    row.ComplateFlg = 0;
                }
                else
                {
                    row.ComplateFlg = 1;
                }
                if (CommonMotions.cnvString(dgvRow.Cells[17].Value).Length == 0)
                {
                    row.ApprovalFlg = 0;
                }
                else
                {
                    row.ApprovalFlg = 1;
                }
                NewList.Add(row);

            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Copies the same grid-to-record mapping into a record supplied by the caller. It leaves
        /// DataAddCount, TargetMonth, the slip number and both flags untouched, so those keep
        /// whatever values the caller's record already had.
        /// </summary>
        private void SetCostsRecData(int CurTabCnt, DataGridViewRow dgvRow, ref CostDataOfPerson costRec)
        {
            try
            {
                //対象年月
                string strTargetMonth = this.GetTargetMonth();

                int LineDay = CommonMotions.cnvInt(dgvRow.Cells[1].Value);
                //担当者
                int PersonCode = this.GetConstructionPersonCode();

                costRec.PersonCode = PersonCode;
                costRec.ActionDate = CommonMotions.cnvDate(strTargetMonth + "/" + LineDay.ToString());
                costRec.DataType = this.GetDataType(CurTabCnt);
                costRec.ConstructionCode = CommonMotions.cnvInt(dgvRow.Cells[2].Value);
                costRec.SuppliersCode = CommonMotions.cnvInt(dgvRow.Cells[12].Value);
                costRec.SuppliersName = CommonMotions.cnvString(dgvRow.Cells[13].Value);
                costRec.PaymentContent = CommonMotions.cnvString(dgvRow.Cells[4].Value);
                costRec.EntryPrice = CommonMotions.cnvInt(dgvRow.Cells[10].Value);
                costRec.EntryPriceInTax = CommonMotions.cnvInt(dgvRow.Cells[11].Value);
                costRec.PaymentType = CommonMotions.cnvInt(dgvRow.Cells[8].Value);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Checks the input before saving. It reports every failing cell across all six grids in a
        /// single message instead of stopping at the first. Failing cells are recoloured through
        /// chgBackColor with false.
        /// </summary>
        private bool DispFeildCheck()
        {
            bool Ret = true;
            try
            {
                bool ControlVisibleFlg = false;
                int sec;
                KeyValuePair<int, string> cnt = CommonDefine.SecurityRankList[3];
                sec = cnt.Key;
                // A person must be chosen unless the user's rank equals the key at index 3 of
                // SecurityRankList.
                if (CommonMotions.LoginUserSecurity.SecRank != sec)
                {
                    ControlVisibleFlg = true;
                }
                if (ControlVisibleFlg)
                {
                    //担当者チェック
                    if (CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue) == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("担当者を選択してください。", "登録エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return false;
                    }
                }
                //全シートを通じてロジックを流す
                for (int i = 0; i <= 5; i++)
                {
                    foreach (DataGridViewRow row in this.m_dispGridControl[i].Rows)
                    {
                        // Cells 10 and 9 of every row are first set with true, so only cells that
                        // fail in this pass end up marked.
                        CommonMotions.chgBackColor(row.Cells[10], true, false);
                        CommonMotions.chgBackColor(row.Cells[9], true, false);
                        //必須項目 内容・費目
                        string Col4 = CommonMotions.cnvString(row.Cells[4].Value);
                        //税込金額
                        int TaxIncPrice = CommonMotions.cnvInt(row.Cells[10].Value);
                        // Rows with no content and a zero amount are blank filler and are skipped.
                        // Content without an amount marks column 10. Any non-blank row without a
                        // payment type in column 8 marks column 9.
                        if (Col4.Length != 0 || TaxIncPrice != 0)
                        {
                            //内容・費目にデータがあり金額なし
                            if (Col4.Length > 0 && TaxIncPrice == 0)
                            {
                                Ret = false;
                                CommonMotions.chgBackColor(row.Cells[10], false, false);
                            }
                            //支払い経路チェック
                            if (CommonMotions.cnvString(row.Cells[8].Value).Length == 0)
                            {
                                Ret = false;
                                CommonMotions.chgBackColor(row.Cells[9], false, false);
                            }
                        }
                    }
                }
                if (!Ret)
                {
                    System.Windows.Forms.MessageBox.Show("入力項目にエラーがあります。", "登録エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                return Ret;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Sums the column 10 amounts of one tab by the payment type in column 8 (0, 1 or 2) into
        /// that tab's three labels. For example, rows (0, 1,000), (1, 500) and (0, 2,000) show
        /// "3,000", "500" and "0". Rows with any other type are left out.
        /// </summary>
        private void TotalPrice(int CurTabCnt)
        {
            try
            {
                //データグリッド取得
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = this.m_dispGridControl[CurTabCnt];
                //支払い種別ごとの集計
                int TotalPersonalCredit = 0;
                int TotalCash = 0;
                int TotalCorporateCredit = 0;
                //金額算出
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    switch (CommonMotions.cnvInt(row.Cells[8].Value))
                    {
                        case 0:
                            TotalPersonalCredit += CommonMotions.cnvInt(row.Cells[10].Value);
                            break;
                        case 1:
                            TotalCash += CommonMotions.cnvInt(row.Cells[10].Value);
                            break;
                        case 2:
                            TotalCorporateCredit += CommonMotions.cnvInt(row.Cells[10].Value);
                            break;
                    }
                }
                this.m_label_TabTotal[CurTabCnt, 0].Text = TotalPersonalCredit.ToString("#,0");
                this.m_label_TabTotal[CurTabCnt, 1].Text = TotalCash.ToString("#,0");
                this.m_label_TabTotal[CurTabCnt, 2].Text = TotalCorporateCredit.ToString("#,0");
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Opens the construction picker for one row and writes the chosen code and name into
        /// columns 2 and 3. It does nothing when the grid is read-only, no person is known or the
        /// dialog is cancelled.
        /// </summary>
        private void SetConstruction(int TabCnt, int RowCnt)
        {
            FrmConstructionDiag diag = new FrmConstructionDiag();
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX dataGridView = this.m_dispGridControl[TabCnt];
                DataGridViewRow Row = dataGridView.Rows[RowCnt];
                if (dataGridView.ReadOnly)
                {
                    return;
                }
                //ロジックNo
                int LogicNo = 14;
                //担当者コードを取得
                int PersonCode = this.GetConstructionPersonCode();
                if (PersonCode == 0)
                {
                    return;
                }
                diag.PersonCharge = 1;
                diag.PersonCode = PersonCode;
                diag.ProcessNo = LogicNo;
                diag.SelectType = 1;
                // PersonCharge is set twice, and the dialog opens with the later value, 2.
                diag.PersonCharge = 2;
                diag.ShowDialog();
                if (DialogResult.Cancel.Equals(diag.EndButton))
                {
                    return;
                }
                Row.Cells[2].Value = diag.ConstructionCode;
                Row.Cells[3].Value = diag.ConstructionName;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
            finally
            {
                // The dialog is disposed on every path, including the early returns.
                diag.Dispose();
                diag = null;
            }
        }
    }
}
