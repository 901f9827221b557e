/*
 * Validates the person-in-charge edit screen and writes it to the database in one save that spans
 * several tables. DispFeildCheck marks each bad control red and returns false after a warning;
 * DataRemoveCheck only requires an end date. DataEntry opens nine I/O objects, each with its own
 * connection and transaction. It then runs the helpers in a fixed order: salary history,
 * assignment history, the person master (filled by SetPersonMasterData), an optional department
 * move, reference departments and qualifications. Everything is committed only if every step
 * succeeds. The helpers share m_PersonCode, which DataEntry sets from control 1, and each one
 * deletes a person's rows and then inserts them again from the grids.
 */
namespace ProcessManagement.Forms.Master
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using Common;
    using DataModel;
    using DB.IOAccess;
    using log4net;
    using MySql.Data.MySqlClient;
    using ProcessManagement.Forms.CustomControls;

    /// <summary>
    /// 担当者マスタクラス(継承 : Formクラス)
    /// </summary>
    /// <remarks>担当者マスタのフォームクラスです</remarks>
    public partial class FrmPersonInCharge : Form
    {
        /// <summary>
        /// 表示中のデータチェック
        /// </summary>
        /// <returns>入力チェックNG=false OK=true</returns>
        private bool DispFeildCheck()
        {
            // bResult collects each check with &= instead of returning early, so every field is
            // checked and coloured in one pass and the user sees all problems at once. Some checks
            // below assign false directly, which has the same effect on the final result.
            bool bResult = true;
            // Compcnt counts the controls that contain any text. It only serves to tell a fully
            // blank screen from one with bad input, so nothing depends on its value beyond whether
            // it is zero.
            int Compcnt = 0;

            try
            {
                // 名前長のチェック
                string sTemp = m_dispControl[2].Text + m_dispControl[3].Text;
                if (sTemp.Length != 0)
                {
                    // The two name controls count once together, so filling both still adds only
                    // 1.
                    Compcnt++;
                }
                bool bChk = true;
                // Example: a 40-character family part and a 25-character given part join to 65
                // characters, which is over the 60 limit, so both name controls turn red. This
                // call passes true as its last argument, while the kana check below passes false.
                bChk = CommonMotions.chkStringLength(sTemp, 60, true); // 文字列チェック
                CommonMotions.chgBackColor(m_dispControl[2], bChk);
                CommonMotions.chgBackColor(m_dispControl[3], bChk);
                bResult &= bChk;

                // 開始年月日のチェック
                if (m_dispControl[4].Text.Length != 0)
                {
                    Compcnt++;
                }
                // The start date passes true to DispFieldDateCheck and the end date below passes
                // false, so an empty field is handled differently for each. The helper itself
                // colours the control.
                bResult &= CommonMotions.DispFieldDateCheck(m_dispControl[4], true);

                // 終了年月日のチェック		
                if (m_dispControl[5].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.DispFieldDateCheck(m_dispControl[5], false);

                // パスワードのチェック
                if (m_dispControl[6].Text.Length != 0)
                {
                    Compcnt++;
                }
                // This call leaves out the third argument that the other length checks pass as
                // false.
                bResult &= CommonMotions.DispFieldLengthCheck(m_dispControl[6], 16); //16桁チェックに変更

                // 化粧文字
                if (m_dispControl[12].Text.Length != 0)
                {
                    Compcnt++;
                }
                // The limit for this print-name field comes from s_DisplayStringLength rather than
                // a literal, so it follows that field's value.
                bResult &= CommonMotions.DispFieldLengthCheck(m_dispControl[12], s_DisplayStringLength, false); //20140528 焼き印印刷の拡張



                /* 必須チェック、文字数チェック */
                int iSelect = CommonMotions.cnvInt(((ComboBox)m_dispControl[11]).SelectedValue);
                // The colour is set back to normal before the test, so a red mark from an earlier
                // failed save clears once a valid department is picked.
                CommonMotions.chgBackColor(m_dispControl[11], true);
                // Values below 1 mean nothing is selected in the combo box. This rule is applied
                // no matter what the later security-rank comparison says.
                if (iSelect < 1)
                {
                    bResult = false;
                    CommonMotions.chgBackColor(m_dispControl[11], false); //20140702
                }
                else if (iSelect > CommonDefine.SecurityRankList[2].Key)
                {
                    if (m_dispControl[11].Text.Length != 0)
                    {
                        Compcnt++;
                    }
                    bResult &= CommonMotions.DispFieldIndispensable(m_dispControl[11]);
                }

                //20140702 セキュリティを必須に
                iSelect = CommonMotions.cnvInt(((ComboBox)m_dispControl[10]).SelectedValue);
                // Control 10 is the SecManage slot in DispCtrl. It follows the same
                // reset-then-test pattern as the department, without the rank comparison: any
                // value below 1 fails.
                CommonMotions.chgBackColor(m_dispControl[10], true);
                if (iSelect < 1)
                {
                    bResult = false;
                    CommonMotions.chgBackColor(m_dispControl[10], false); //20140702
                }

                // 引き継ぎ報・給与表示バックカラー有効(入力エラーしているフィールドのみ反映)
                bool bVisible = true;
                // When the salary grid is hidden, dgvSalaryExists returns true. The three salary
                // fields then keep their normal colour and do not block saving.
                if (!dgvSalaryExists())
                {
                    bVisible = false;
                }
                bResult &= bVisible;
                // The three salary-area controls (7, 8 and 9) share one flag, so an empty visible
                // salary grid turns all three red together.
                CommonMotions.chgBackColor(m_dispControl[7], bVisible);
                CommonMotions.chgBackColor(m_dispControl[8], bVisible);
                CommonMotions.chgBackColor(m_dispControl[9], bVisible);

                // 社員番号のチェック
                if (m_dispControl[13].Text.Length != 0)
                {
                    Compcnt++;
                }
                // Control 13 is the SealPrintName slot in DispCtrl. SetPersonMasterData stores
                // this same text in SealPrintName.
                bResult &= CommonMotions.DispFieldLengthCheck(m_dispControl[13], 5, false); //20140626 バーコードリーダー対応(半角５文字ま)

                //通勤距離
                CommonMotions.chgBackColor(m_dispControl[19], true);
                if (m_dispControl[19].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.DispFieldDoubleCheck(m_dispControl[19], false); //20151013 通勤距離・通勤費実装
                // cnvDouble can return zero for text it cannot parse, so only negative values
                // reach this branch. Text that is not numeric is caught by DispFieldDoubleCheck
                // above.
                if (CommonMotions.cnvDouble(m_dispControl[19].Text) < 0)
                {
                    bResult = false;
                    CommonMotions.chgBackColor(m_dispControl[19], false);
                }
                //通勤費
                CommonMotions.chgBackColor(m_dispControl[20], true);
                if (m_dispControl[20].Text.Length != 0)
                {
                    Compcnt++;
                }
                // chkNumeric receives only the text, not the control, so it just supplies a
                // result. The control turns red here only through the negative-value branch.
                bResult &= CommonMotions.chkNumeric(m_dispControl[20].Text, false); //20151013 通勤距離・通勤費実装
                if (CommonMotions.cnvDouble(m_dispControl[20].Text) < 0)
                {
                    bResult = false;
                    CommonMotions.chgBackColor(m_dispControl[20], false);
                }
                CommonMotions.chgBackColor(m_dispControl[21], true);
                // This only colours the field and never clears bResult. An empty assignment grid
                // therefore gets through this step and fails later at the Rows[0] read.
                if (dgvAssignment.RowCount < 1)
                {
                    CommonMotions.chgBackColor(m_dispControl[21], false);
                }

                // フリガナのチェック
                sTemp = m_dispControl[22].Text + m_dispControl[23].Text;
                if (sTemp.Length != 0)
                {
                    Compcnt++;
                }
                bChk = true;
                bChk = CommonMotions.chkStringLength(sTemp, 60, false); // 文字列チェック 20140528 文字数制限60文字
                CommonMotions.chgBackColor(m_dispControl[22], bChk);
                CommonMotions.chgBackColor(m_dispControl[23], bChk);
                bResult &= bChk;

                // 生年月日
                if (m_dispControl[25].Text.Length != 0)
                {
                    Compcnt++;
                }
                // From here on, the personal fields all pass false as their last argument, and
                // each adds to Compcnt only when it holds text.
                bResult &= CommonMotions.DispFieldDateCheck(m_dispControl[25], false);

                // 郵便番号
                if (m_dispControl[27].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.DispFieldZipCodeCheck(m_dispControl[27], false);

                // 住所１
                if (m_dispControl[28].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.DispFieldLengthCheck(m_dispControl[28], 60, false);

                // 住所２
                if (m_dispControl[29].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.DispFieldLengthCheck(m_dispControl[29], 60, false);

                // 住所３
                if (m_dispControl[30].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.DispFieldLengthCheck(m_dispControl[30], 60, false);

                // 個人電話番号
                if (m_dispControl[31].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.DispFieldPhoneNumberCheck(m_dispControl[31], false);

                // 緊急連絡先
                if (m_dispControl[33].Text.Length != 0)
                {
                    Compcnt++;
                }
                // Control 33 (EmgPhoneNumber) gets the phone-format check, while control 34
                // (EmgContact) just below gets only a 60-character limit.
                bResult &= CommonMotions.DispFieldPhoneNumberCheck(m_dispControl[33], false);

                // 続柄
                if (m_dispControl[34].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.DispFieldLengthCheck(m_dispControl[34], 60, false);

                //有給休暇
                if (m_dispControl[38].Text.Length != 0)
                {
                    Compcnt++;
                }
                // Both vacation-day fields are tested with chkNumeric on their text.
                // SetPersonMasterData later stores them through cnvDecimal.
                bResult &= CommonMotions.chkNumeric(m_dispControl[38].Text, false);
                if (m_dispControl[39].Text.Length != 0)
                {
                    Compcnt++;
                }
                bResult &= CommonMotions.chkNumeric(m_dispControl[39].Text, false);

                // 資格
                bResult &= CheckdgvQualification();

                //入力エラー
                if (Compcnt == 0)
                {
                    // The blank-screen test comes before the error test. A screen with nothing
                    // typed therefore shows the missing-data warning, even though required fields
                    // also failed above.
                    MessageBox.Show("データが入力されていません、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (!bResult)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                //カタカならTrue
                bResult &= CommonMotions.DispFieldKatakanaCheck(m_dispControl[22], false);
                bResult &= CommonMotions.DispFieldKatakanaCheck(m_dispControl[23], false);
                // bResult was true when the katakana checks started, because the error test above
                // would otherwise have returned. A failure here can only come from the two kana
                // fields, which get their own message.
                if (!bResult)
                {
                    MessageBox.Show("全角カナで入力してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                int DepEntry = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                // This reads Rows[0] with no row-count check. With an empty assignment grid the
                // read throws, the catch returns false, and no message is shown.
                int DepartMaster = CommonMotions.cnvInt(this.dgvAssignment.Rows[0].Cells[2].Value);
                // Despite its name, today holds the start date from the first cell of the top
                // assignment row, not the current date.
                DateTime today = CommonMotions.cnvDate(this.dgvAssignment[0, 0].Value);
                // Only the top assignment row is compared with the chosen department, so that row
                // must hold the newest assignment. If it has already started (its date is today or
                // earlier) but names another department, saving is refused. A future-dated top row
                // is allowed to differ, since that move has not happened yet.
                if (today.Date <= DateTime.Now.Date && DepEntry != DepartMaster)
                {
                    // Example: the top row is dated yesterday for department 3 while cmbDepartment
                    // shows 5. The condition holds, the row turns red and saving stops. If the top
                    // row is dated next month, the same mismatch passes.
                    bResult = false;
                    foreach (DataGridViewCell tmp in this.dgvAssignment.Rows[0].Cells)
                        CommonMotions.chgBackColor(tmp, false);
                    // This selects Rows[1], so a grid with only one row throws here. The catch
                    // then returns false without showing the department warning.
                    this.dgvAssignment.Rows[1].Selected = true;
                    MessageBox.Show("現在の所属部署が追加されていません、\r\n配属年月日を入力して配属追加してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Every failure above has already returned, so bResult is true at this point.
                return bResult;
            }
            catch (Exception e)
            {
                // Any exception is logged with its message and treated as a failed check, and no
                // dialog is shown on this path.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 表示中のデータチェック
        /// </summary>
        /// <returns>入力チェックNG=false OK=true</returns>
        private bool DataRemoveCheck()
        {
            bool bResult = true;
            int Compcnt = 0;

            try
            {
                // 終了年月日のチェック		
                if (m_dispControl[5].Text.Length != 0)
                {
                    Compcnt++;
                }
                // The true argument makes the end date required here, unlike in DispFeildCheck.
                // Compcnt is counted but never read in this method.
                bResult &= CommonMotions.DispFieldDateCheck(m_dispControl[5], true);

                //入力エラー
                if (!bResult)
                {
                    // Only the end date decides this result; no other field is examined on this
                    // path.
                    MessageBox.Show("終了年月日が入力されていません、確認してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// 引き継ぎ報・給与表の存在チェック
        /// ビジュアルを消しているなら入力エラー免除
        /// </summary>
        /// <returns>入力あり=true</returns>
        private bool dgvSalaryExists()
        {
            try
            {
                //ビジュアルを消しているなら入力エラー免除
                if (!dgvSalary.Visible)
                    return true;

                //ビジュアルがあり、セルに入力がされているかいなかチェック
                bool bVisible = false;
                // Only cell 0, the start-date column, is examined. One non-empty row is enough. A
                // visible grid with no filled row returns false, which DispFeildCheck turns into
                // an error on controls 7, 8 and 9.
                foreach (DataGridViewRow temp in dgvSalary.Rows)
                {
                    // Value.ToString() throws on a null cell. The catch then returns false, which
                    // makes the grid count as having no data.
                    if (temp.Cells[0].Value.ToString().Length != 0)
                    {
                        bVisible = true;
                        break;
                    }
                }
                return bVisible;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 担当者マスタの最大値取得
        /// </summary>
        /// <param name="strDate">対象月(YYYY/MM)</param>
        /// <returns></returns>
        private int GetMaxPersonCode(string strDate)
        {
            int iMaxCode = 0;
            IOMPersonInCharge ioPIC = new IOMPersonInCharge();           // 担当者マスタI/Oアクセスクラス
            try
            {
                string cmbChar = "";
                // An empty strDate gives no filter, so the maximum is taken over all rows. The
                // month text is escaped before it is put into the SQL string.
                if (strDate.Length > 0)
                {
                    // strDate is expected in the YYYY/MM form named in the parameter doc. It is
                    // compared with StartDate formatted the same way, so only persons who started
                    // in that month are considered.
                    cmbChar = string.Format(" Where DATE_FORMAT(StartDate,'%Y/%m') = '{0}'", MySqlHelper.EscapeString(strDate));
                }
                // If an error occurs, 0 is returned and the connection is still closed in finally.
                iMaxCode = ioPIC.SelectMaxPersonCodeCount(cmbChar, true);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                // The I/O object is created before try, so close runs on every path, including a
                // failed query.
                ioPIC.close();
                ioPIC = null;
            }
            return iMaxCode;
        }

        #region データベースエントリー

        /// <summary>
        /// データ登録
        /// </summary>
        private bool DataEntry()
        {
            // I/Oアクセスクラス２日本語化
            IOMPersonInCharge picDB = new IOMPersonInCharge();           // 担当者マスタI/Oアクセスクラス
            // The nine I/O objects are created before try, so finally can close each of them on
            // every return path, including the early return when the user declines.
            IOMPersonSalary salaryDB = new IOMPersonSalary();            // 担当者給与マスタI/Oアクセスクラス
            IOMPersonDepartment pDepDB = new IOMPersonDepartment();      // 参照部署マスタI/Oアクセスクラス
            IOMChgChargeDep AssignDB = new IOMChgChargeDep();            // 担当者配属データI/Oアクセスクラス

            //20160822 社員の配属部署変更によるDB登録処理追加
            IOConstructionBaseInfo cbDB = new IOConstructionBaseInfo();                     // 工事基本情報
            IOConstructionBaseInfoDetail cbdDB = new IOConstructionBaseInfoDetail();        // 工事詳細情報
            IOChgConstrCharge ccDB = new IOChgConstrCharge();                               // 工事担当情報
            IOPersonQualification pqDB = new IOPersonQualification();                       // 資格
            IOConstructionLedgerDetail coDB = new IOConstructionLedgerDetail();             // 工事台帳明細

            try
            {
                //登録の確認
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    != DialogResult.Yes)
                {
                    // Declining returns false before any connection is opened or any data is
                    // touched.
                    return false;
                }

                // トランザクション開始
                picDB.connect();
                // All nine objects connect and begin a transaction up front, including those
                // written only during a department move. Every write then waits for the single
                // block of commits near the end.
                picDB.beginTran();
                salaryDB.connect();
                salaryDB.beginTran();
                pDepDB.connect();
                pDepDB.beginTran();
                AssignDB.connect();
                AssignDB.beginTran();
                //20160822 社員配属部署変更による関連テーブル追加
                cbDB.connect();
                cbDB.beginTran();
                cbdDB.connect();
                cbdDB.beginTran();
                pqDB.connect();
                pqDB.beginTran();
                ccDB.connect();
                ccDB.beginTran();
                coDB.connect();
                coDB.beginTran();


                // 画面の表示順をすべて0にセット
                foreach (DataGridViewRow temp in dgvMaster.Rows)
                {
                    // The display order in cell 0 is written back for every dgvMaster row whose
                    // code in cell 1 converts to 1 or more, so rows without a code are skipped.
                    // This runs inside picDB's transaction, before the person's own data is
                    // written.
                    int iCode = CommonMotions.cnvInt(temp.Cells[1].Value);
                    if (iCode >= 1)
                        picDB.UpdateFeild(iCode, 1, CommonMotions.cnvInt(temp.Cells[0].Value));
                }

                // データベース更新
                m_PersonCode = CommonMotions.cnvInt(m_dispControl[1].Text);
                // 担当者給与マスタ
                if (!PersonSalaryDataEntry(salaryDB))
                {
                    // Each failure path rolls back only the connections touched so far.
                    // Transactions that were begun but not rolled back are ended by close() in
                    // finally.
                    picDB.rollback();
                    salaryDB.rollback();
                    MessageBox.Show("担当者給与マスタ更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // 配属用部署データ（担当者配属データ）
                if (!AssignDataEntry(AssignDB))
                {
                    picDB.rollback();
                    salaryDB.rollback();
                    AssignDB.rollback();
                    MessageBox.Show("担当者配属データ更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // 担当者マスタ
                PersonInChargeMaster picMas = new PersonInChargeMaster();
                // picList is filled by the select below, and its count decides between insert and
                // update.
                List<PersonInChargeMaster> picList = new List<PersonInChargeMaster>();
                // picDB is passed through so that GetSalaryValue can use it for the salary lookup.
                SetPersonMasterData(picDB, ref picMas);
                // PersonCode is an int, so formatting it straight into the WHERE clause cannot
                // inject text.
                string cmbChar = string.Format(" Where PersonCode = {0}", picMas.PersonCode);
                // The failure paths at this stage roll back picDB, salaryDB and AssignDB; the
                // construction-data objects have not been written yet.
                if (!picDB.SelectAction(cmbChar, ref picList))
                {
                    picDB.rollback();
                    salaryDB.rollback();
                    AssignDB.rollback();
                    MessageBox.Show("担当者マスタ登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //変更中のユーザが直属部署から変更したかのチェック
                bool DepUpdata = false;
                bool bOnlyDP = false;
                // No existing row means a new person, who is added at the end: the current maximum
                // display order plus one. An existing person keeps their stored display order,
                // because SetPersonMasterData sets it to 0.
                if (picList.Count == 0)
                {
                    // Example: if the highest stored display order is 12, the new person gets 13.
                    picMas.DisplayOrder = picDB.SelectMaxDisplayCount("") + 1;
                    if (!picDB.InsertAction(picMas))
                    {
                        picDB.rollback();
                        salaryDB.rollback();
                        AssignDB.rollback();
                        MessageBox.Show("担当者マスタ登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    picMas.DisplayOrder = picList[0].DisplayOrder;
                    if (!picDB.UpdateAction(cmbChar, picMas))
                    {
                        picDB.rollback();
                        salaryDB.rollback();
                        AssignDB.rollback();
                        MessageBox.Show("担当者マスタ更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    /* 20160822
                     * 現場監督秘書への登録になり、commitが繰り返されていたので、onlyで通す
                     * 20160822 社員部署変更処理が発動しているか確認
                     */
                    if (ProductDefine.ProductType == 1)
                    {
                        // With ProductType 1 the department-move branch is skipped. bOnlyDP then
                        // also skips the reference-department and qualification writes below.
                        bOnlyDP = true;
                    }
                    else
                    {
                        DataGridViewEX dgvchk = dgvAssignment;
                        int DepData = CommonMotions.cnvInt(dgvchk.Rows[0].Cells[2].Value);
                        DateTime dateAssaign = CommonMotions.cnvDate(dgvchk.Rows[0].Cells[0].Value);

                        //マスタデータが違う 且つ 登録日から配属を行っていれば実施
                        if (picList[0].DepartmentCode != DepData)
                        {
                            // Example: the stored department is 3 and the top row is for
                            // department 5 starting today, so DepUpdata is set. If the same row
                            // starts tomorrow, DepUpdata stays false and no move runs.
                            if (dateAssaign.Date <= DateTime.Today.Date)
                            {
                                DepUpdata = true;
                            }
                        }
                        //20160627 更新処理フラグあった場合、部署移動。
                        if (DepUpdata)
                        {
                            int Dep_old = picList[0].DepartmentCode;
                            // The new department is taken from cmbDepartment, while the change
                            // check uses the grid's top row. DispFeildCheck requires these two to
                            // match when the top row has started.
                            int Dep_new = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                            string Dep_name = cmbDepartment.Text;
                            //部署移動実行
                            if (!ClsMoveDepOfInfo.ChangePersonDep(cbDB, cbdDB, ccDB, coDB, m_PersonCode, Dep_old, Dep_new, Dep_name))
                            {
                                // A failed move rolls back the four construction-data objects as
                                // well as the three objects already written to.
                                picDB.rollback();
                                salaryDB.rollback();
                                AssignDB.rollback();
                                cbDB.rollback();
                                cbdDB.rollback();
                                ccDB.rollback();
                                coDB.rollback();
                                MessageBox.Show("工事情報：担当者部署更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }

                // bOnlyDP can only be true on the update path with ProductType 1, so a new person
                // always reaches these writes.
                if (!bOnlyDP)
                {
                    // 部署用部署データ（参照部署一覧 ※民工記録にのみ使用する部署所属データです）
                    if (!PersonDepartmentDataEntry(pDepDB, DepUpdata))
                    {
                        // If pDepDB fails, every object except pqDB is rolled back, since pqDB has
                        // not been written yet. The qualification failure below rolls back all
                        // nine.
                        picDB.rollback();
                        salaryDB.rollback();
                        pDepDB.rollback();
                        AssignDB.rollback();
                        cbDB.rollback();
                        cbdDB.rollback();
                        ccDB.rollback();
                        coDB.rollback();
                        MessageBox.Show("参照部署マスタ更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    //資格データ
                    if (!PersoninQualificationDataEntry(pqDB))
                    {
                        picDB.rollback();
                        salaryDB.rollback();
                        pDepDB.rollback();
                        AssignDB.rollback();
                        cbDB.rollback();
                        cbdDB.rollback();
                        pqDB.rollback();
                        ccDB.rollback();
                        coDB.rollback();
                        MessageBox.Show("担当者資格データ更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // コミット
                picDB.commit();
                // The commits run one connection at a time in this order. pDepDB and pqDB are
                // committed even when bOnlyDP skipped their writes, and the construction objects
                // are committed even when no move took place.
                salaryDB.commit();
                pDepDB.commit();
                AssignDB.commit();
                //20160822 社員配属部署変更による関連テーブル追加
                cbDB.commit();
                cbdDB.commit();
                pqDB.commit();
                ccDB.commit();
                coDB.commit();

                // m_PersonCode is cleared only after all commits succeed. On any failure it keeps
                // the code read from control 1.
                m_PersonCode = 0;
                // A value of -1 means the affiliated department is not filled in automatically on
                // the next display.
                m_DBDepartment = -1; //所属部署の自動設定してないよう戻す
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                // Returns false without a dialog, unlike the step failures above, which each name
                // the table that failed.
                return false;
            }
            finally
            {
                // I/Oアクセスクラス２日本語化
                picDB.close();
                // Each object is closed and released whether the save committed, rolled back or
                // threw.
                picDB = null;
                salaryDB.close();
                salaryDB = null;
                pDepDB.close();
                pDepDB = null;
                AssignDB.close();
                AssignDB = null;
                cbDB.close();
                cbDB = null;
                cbdDB.close();
                cbdDB = null;
                pqDB.close();
                pqDB = null;
                ccDB.close();
                ccDB = null;
                coDB.close();
                coDB = null;
            }
        }

        /// <summary>
        /// データ登録用パラメータ
        /// </summary>
        /// <param name="picDB">担当者マスタのIOアクセス</param>
        /// <param name="work">担当者マスタのデータ</param>
        private void SetPersonMasterData(IOMPersonInCharge picDB, ref PersonInChargeMaster work)
        {
            try
            {
                // Fields guarded by a length test keep whatever value work already held when their
                // control is empty. The unguarded assignments below always overwrite.
                work.PersonCode = CommonMotions.cnvInt(m_dispControl[1].Text);  // 社員番号
                string sPersonName = m_dispControl[2].Text + m_dispControl[3].Text;//氏名結合
                if (sPersonName.Length > 0)
                {
                    // The family and given names are joined with a full-width space. If both are
                    // empty, PersonName is left at its default value.
                    work.PersonName = string.Format("{0}　{1}", m_dispControl[2].Text, m_dispControl[3].Text); // 氏名
                }
                if (m_dispControl[4].Text.Length != 0)
                {
                    work.StartDate = CommonMotions.cnvDate(m_dispControl[4].Text);  // 開始年月日
                }
                if (m_dispControl[5].Text.Length != 0)
                {
                    work.EndDate = CommonMotions.cnvDate(m_dispControl[5].Text);    // 終了年月日
                }
                if (m_dispControl[6].Text.Length != 0)
                {
                    // The password is copied as typed when present. An empty field leaves PassWord
                    // as it already was on work.
                    work.PassWord = m_dispControl[6].Text;                          // パスワード
                }
                // 引き継ぎ報用給与の再設定
                double LineSalary = 0;
                double YearSalary = 0;
                // Monthly and yearly salary are recalculated as of today from the salary rows.
                // Because PersonSalaryDataEntry runs first, the newly entered pay history is what
                // gets read here.
                CommonMotions.GetSalaryValue(picDB, work.PersonCode, ref LineSalary, ref YearSalary, DateTime.Today);
                work.MonthlySalary = LineSalary;
                work.YearSalary = YearSalary;
                // Control 18 is the SecurityManegement slot in DispCtrl and is read as text.
                // Control 10 (SecManage) below is read through its combo's SelectedValue instead.
                work.SecurityManagement = CommonMotions.cnvInt(m_dispControl[18].Text);     // セキュリティ管理

                if (m_dispControl[10].Text.Length != 0)
                {
                    work.SecCode = CommonMotions.cnvInt(((ComboBox)m_dispControl[10]).SelectedValue);       // セキュリティｺｰﾄﾞ
                }

                if (m_dispControl[14].Text.Length != 0)
                {
                    work.LedgerFlg = CommonMotions.cnvInt(((ComboBox)m_dispControl[14]).SelectedValue);     // 台帳フラグ
                }

                //20151013 通勤距離・通勤費実装
                work.CommutingDistance = CommonMotions.cnvDouble(m_dispControl[19].Text);
                // Distance is stored as a double through cnvDouble, and costs as an int through
                // cnvInt.
                work.CommuteCosts = CommonMotions.cnvInt(m_dispControl[20].Text);

                if (m_dispControl[12].Text.Length != 0)
                {
                    work.DisplayString = m_dispControl[12].Text;                                // 表示文字列
                }
                if (m_dispControl[11].Text.Length != 0)
                {
                    // The department code comes from control 11's combo value, while
                    // PersonDepartmentDataEntry reads cmbDepartment for the affiliated row.
                    work.DepartmentCode = CommonMotions.cnvInt(((ComboBox)m_dispControl[11]).SelectedValue); // 所属部署ｺｰﾄﾞ
                }
                // SealPrintName takes the staff-number field (control 13), which is limited to 5
                // characters in DispFeildCheck.
                work.SealPrintName = m_dispControl[13].Text.ToString();                          // 社員番号
                // EmployeeClassFlg is copied from m_EntryMode, so the form's entry mode decides
                // which class is saved.
                work.EmployeeClassFlg = m_EntryMode;        // 社員フラグ
                work.DeleteFlg = 0;                         // 削除フラグ
                // This is overwritten in DataEntry: set to max+1 for a new person, or copied from
                // the stored row on update.
                work.DisplayOrder = 0;                      // 表示順
                string sPersonPhonet = m_dispControl[22].Text + m_dispControl[23].Text;//カナ結合
                if (sPersonPhonet.Length > 0)
                {
                    work.PersonNameKana = string.Format("{0}　{1}", m_dispControl[22].Text, m_dispControl[23].Text);
                }
                //性別
                if (radioButton1.Checked)
                {
                    // If radioButton1 is checked, Sex is 0; any other state, including neither
                    // button checked, gives 1.
                    work.Sex = 0;
                }
                else
                {
                    work.Sex = 1;
                }
                work.BloodType = CommonMotions.cnvString(comboBoxEX1.SelectedValue);        // 血液型
                // Birthday is converted even when its control is empty, unlike the guarded dates
                // above. The stored value is whatever cnvDate returns for blank text.
                work.Birthday = CommonMotions.cnvDate(m_dispControl[25].Text);              // 生年月日
                work.ZipCode = m_dispControl[27].Text;                                      //  郵便番号
                work.Address1 = m_dispControl[28].Text;                                     // 住所
                work.Address2 = m_dispControl[29].Text;                                     // 住所
                work.Address3 = m_dispControl[30].Text;                                     // 住所
                work.PhoneNumber = m_dispControl[31].Text;                                  //個人電話
                work.EmgPhoneNumber = m_dispControl[33].Text;                               // 緊急電話
                work.EmgContact = m_dispControl[34].Text;                                   // 緊急連絡先
                work.PaidVacationDays = CommonMotions.cnvDecimal(m_dispControl[38].Text);   // 有給休暇数
                work.PaidVacationDaysPrev = CommonMotions.cnvDecimal(m_dispControl[39].Text);   // 有給休暇数前年
                // The working type comes from cmbWorkingType directly, not from m_dispControl.
                work.WorkingCode = CommonMotions.cnvInt(cmbWorkingType.SelectedValue);                               // 業務区分

                //20160429 有給休ラジオボタン追加
                if (radioButton3.Checked)
                {
                    // If radioButton3 is checked the flag is 0, and any other state gives 1, the
                    // same two-way pattern as Sex.
                    work.PaidDayOffFlg = 0;
                }
                else
                {
                    work.PaidDayOffFlg = 1;
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged. The caller goes on with a partly filled object.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 担当者給与マスタに対する登録
        /// </summary>
        /// <param name="salaryDB">I/Oアクセスクラスのインスタンス</param>
        /// <returns>正常：true　異常：false</returns>
        private bool PersonSalaryDataEntry(IOMPersonSalary salaryDB)
        {
            try
            {
                // 削除（このアクションによるIO処理の中でBeginTranしているが問題はない）
                string cmbChar = salaryDB.CreatePrimarykeyString(m_PersonCode, DateTime.MinValue);
                // The delete key is built from m_PersonCode and DateTime.MinValue. After the
                // delete, every dated grid row is inserted again.
                salaryDB.DeleteAction(cmbChar);

                // 登録
                foreach (DataGridViewRow temp in dgvSalary.Rows)
                {
                    // 適用年月日がなければ登録データとしないこと
                    DateTime date = CommonMotions.cnvDate(temp.Cells[0].Value);
                    // Rows without a valid start date (cnvDate gives MinValue) are treated as
                    // blank and skipped.
                    if (date == DateTime.MinValue) continue;

                    // Example: a grid of three rows, one of which has no start date, inserts two
                    // rows.
                    PersonSalaryMaster worksal = new PersonSalaryMaster();
                    worksal.PersonCode = m_PersonCode;                                          // 社員番号
                    worksal.StartDate = date;                                                   // 適用年月日
                    // Both pay amounts go through cnvInt, while SetPersonMasterData later reads
                    // the salary back into doubles.
                    worksal.MonthlySalary = CommonMotions.cnvInt(temp.Cells[1].Value);          // 引き継ぎ報用給与
                    worksal.YearSalary = CommonMotions.cnvInt(temp.Cells[2].Value);             // 年収
                    if (!salaryDB.InsertAction(worksal))
                    {
                        // The first failed insert stops the loop and returns false, and DataEntry
                        // then rolls back.
                        return false;
                    }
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
        /// 担当者配属データに対する登録
        /// </summary>
        /// <param name="AssignDB">I/Oアクセスクラスのインスタンス</param>
        /// <returns>正常：true　異常：false</returns>
        private bool AssignDataEntry(IOMChgChargeDep AssignDB)
        {
            try
            {
                // 削除（このアクションによるIO処理の中でBeginTranしているが問題はない）
                string cmbChar = AssignDB.CreatePrimarykeyString(m_PersonCode, DateTime.MinValue);
                // Same delete-then-insert pattern as the salary history, using the assignment key
                // for m_PersonCode.
                AssignDB.DeleteAction(cmbChar);

                // 登録
                foreach (DataGridViewRow temp in dgvAssignment.Rows)
                {
                    // 配属年月日がなければ登録データとしないこと
                    DateTime date = CommonMotions.cnvDate(temp.Cells[0].Value);
                    if (date == DateTime.MinValue) continue;

                    ChgChargeDep work = new ChgChargeDep();
                    work.PersonCode = m_PersonCode;                                         // 社員番号会
                    work.StartDate = date;                                                  // 適用年月日

                    // 配属解除年月日は・・・
                    if (temp.Index > 0)
                    {
                        // ２行目以降はひとつ前の行の配属年月日の前日（１行目だけは２行目配属年月日の前日かcmbEndDateの値X）
                        int id = temp.Index - 1;
                        // Example: the rows are D0, D1 and D2 from top to bottom. Row 1 ends the
                        // day before D0 and row 2 ends the day before D1. The top row ends on the
                        // end date in control 5, or leaves CompDate unset if that field is empty.
                        DateTime dateBefo = CommonMotions.cnvDate(dgvAssignment.Rows[id].Cells[0].Value);
                        work.CompDate = dateBefo.AddDays(-1);
                    }
                    else if (m_dispControl[5].Text.Length != 0)
                    {
                        // 技能工は終了年月日が確実にあるので
                        work.CompDate = CommonMotions.cnvDate(m_dispControl[5].Text);       // 解除年月日
                    }

                    // The department code comes from cell 2 and the name from cell 1, the same
                    // order as AssignGridColumn.
                    work.DepartmentCode = CommonMotions.cnvInt(temp.Cells[2].Value);        // 所属部署コード
                    work.DepartmentName = CommonMotions.cnvString(temp.Cells[1].Value);     // 所属部署名

                    // 担当者配属データ登録
                    if (!AssignDB.InsertAction(work))
                    {
                        return false;
                    }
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
        /// 参照部署データに対する登録
        /// </summary>
        /// <param name="pDepDB">I/Oアクセスクラスのインスタンス</param>
        /// <returns>正常：true　異常：false</returns>
        private bool PersonDepartmentDataEntry(IOMPersonDepartment pDepDB, bool bChgDep)
        {
            try
            {
                // ワーク
                StringBuilder sbPrimarykeyName = new StringBuilder();

                // 部署移動があった場合、履歴登録処理のため変更前の部署情報をおく
                PersonDepartmentMaster wksPDM = new PersonDepartmentMaster();
                // When a move happened, the old affiliated row (AffiliationFlg 1) is read before
                // the delete. It can then be written back afterwards as a history row.
                if (bChgDep)
                {
                    sbPrimarykeyName.Append(pDepDB.CreatePrimarykeyString(m_PersonCode));
                    sbPrimarykeyName.Append(" AND AffiliationFlg = 1");
                    pDepDB.SelectAction(sbPrimarykeyName.ToString(), ref wksPDM);
                }

                // 削除（このアクションによるIO処理の中でBeginTranしているが問題はない）
                sbPrimarykeyName.Clear();
                sbPrimarykeyName.Append(pDepDB.CreatePrimarykeyString(m_PersonCode));
                // This key removes both the affiliated and the reference rows for the person, so
                // only the rows written below remain.
                pDepDB.DeleteAction(sbPrimarykeyName.ToString());

                // 所属部署の登録
                PersonDepartmentMaster wks = new PersonDepartmentMaster();
                wks.PersonCode = m_PersonCode;      // 社員番号
                wks.DepartmentCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);  // 所属部署コー
                // AffiliationFlg 1 marks the affiliated department; the reference rows below use
                // 0.
                wks.AffiliationFlg = 1;             // 所属区分
                // The affiliated department always comes from cmbDepartment, not from the
                // reference grid.
                if (!pDepDB.InsertAction(wks))
                {
                    return false;
                }

                // 参照部署の登録
                if (!dgvRefDepartment.Visible)
                {
                    // A hidden reference grid returns here, which also skips the history insert at
                    // the end.
                    return true;
                }
                foreach (DataGridViewRow temp in dgvRefDepartment.Rows)
                {
                    // 所属部署名が取れてればデータあり
                    if (CommonMotions.cnvString(temp.Cells[1].Value).Length != 0)
                    {
                        // Example: affiliated department 5 with grid rows for 5, 7 and an unnamed
                        // row gives one reference row, for 7.
                        int depCode = CommonMotions.cnvInt(temp.Cells[0].Value);
                        // 既に所属登録している部署には参照登録しない
                        if (depCode != wks.DepartmentCode)
                        {
                            PersonDepartmentMaster work = new PersonDepartmentMaster();
                            work.PersonCode = m_PersonCode;   // 社員番号
                            work.DepartmentCode = depCode;      // 所属部署コード
                            work.AffiliationFlg = 0;            // 参照フラグ
                            // １件分登録
                            if (!pDepDB.InsertAction(work))
                            {
                                return false;
                            }
                        }
                    }
                }


                //変更履歴テーブルに登録
                if (bChgDep && wksPDM.DepartmentCode > 0)
                {
                    // The old department goes back in as a reference row with flag 0. If wksPDM
                    // has a code of 0 or less, this insert is skipped.
                    wksPDM.AffiliationFlg = 0;
                    if (!pDepDB.InsertAction(wksPDM))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        //資格データ登録処理
        private bool PersoninQualificationDataEntry(IOPersonQualification QueDB)
        {
            try
            {
                // ワーク
                StringBuilder sbPrimarykeyName = new StringBuilder();

                // 削除
                sbPrimarykeyName.Append(QueDB.CreatePrimarykeyString(m_PersonCode));
                // Same delete-then-insert pattern as the other helpers, keyed on m_PersonCode.
                QueDB.DeleteAction(sbPrimarykeyName.ToString());
                //データ登録
                int wkseqno = 1;
                // SeqNo starts at 1 and rises only for rows that have a name, so the numbers stay
                // consecutive. For example, rows that are named, blank and named get 1 and 2.
                List<PersonQualification> inserList = new List<PersonQualification>();
                foreach (DataGridViewRow temp in dgvQualification.Rows)
                {
                    // Rows with an empty qualification name are treated as blank.
                    if (CommonMotions.cnvString(temp.Cells[1].Value).Length != 0)
                    {
                        PersonQualification wks = new PersonQualification();
                        wks.PersonCode = m_PersonCode;
                        wks.SeqNo = wkseqno++;
                        // Cells 3 and 4 hold DCode and QCode, cell 2 holds the notes and cell 0
                        // the acquisition date, whose time part .Date drops.
                        wks.DCode = CommonMotions.cnvInt(temp.Cells[3].Value);
                        wks.QCode = CommonMotions.cnvInt(temp.Cells[4].Value);
                        wks.Qualification = CommonMotions.cnvString(temp.Cells[1].Value);
                        wks.Notes = CommonMotions.cnvString(temp.Cells[2].Value);
                        wks.DateOfAcquisition = CommonMotions.cnvDate(temp.Cells[0].Value).Date;
                        inserList.Add(wks);
                    }
                }
                // The batch insert is skipped when there are no rows, leaving the person with no
                // qualifications.
                if (inserList.Count > 0)
                {
                    // All rows go in through a single InsertAction call that takes the whole list.
                    if (!QueDB.InsertAction(inserList))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
        #endregion
    }
}
