/*
 * Fills and reads the department and person filter combo boxes, and fits their layout to the login
 * user's security range. SetcmbDepartment and SetcmbPersons rebuild each list from a query for the
 * period in numUDConstPro. Each list starts with a blank entry keyed 0, and the previous value is
 * reselected after the rebuild. GetDepartmentCode and GetConstructionPersonCode turn the
 * selections into codes, where 0 means no filter. While a list is cleared and refilled, its
 * TextChanged handler is detached, so the handlers that reload persons and the grid run only on
 * real changes. SetPerosonToDepartment fills in a missing department from the chosen person and
 * then rebuilds the person list.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using DataModel;
    using DB.IOAccess;
    using Common;
    using ControlsAction;

    /// <summary>
    /// 更新系メニュー：請求書作成用依頼書一覧クラス
    /// </summary>
    public partial class FrmReqInputList
    {
        /// <summary>
        /// 選択されている部署コードを取得する
        /// </summary>
        /// <returns></returns>
        private int GetDepartmentCode()
        {
            // Any failure is logged and reported as 0, which the SQL builders read as "all
            // departments".
            try
            {
                // 選択されている部署コードを取得する
                int nGetDepartmentCode = CommonMotions.cnvInt(this.cmbDepartment.SelectedValue);

                // 部署が複数あり、ランク3の場合は全部署扱いとする
                int INDEX_3 = 3;
                // The list always starts with the blank entry, so more than two items means at
                // least two real departments. For a user whose rank matches SecurityRankList[3],
                // such a list yields 0 whatever is selected, and the query is then not narrowed by
                // department.
                if (this.cmbDepartment.Items.Count > 2)
                {
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[INDEX_3].Key)
                    {
                        return 0;
                    }
                }
                // Selecting the blank entry also gives 0 here.
                return nGetDepartmentCode;
            }
            catch (Exception err)
            {
                // エラー出力
                logger.ErrorFormat("システムエラー：{0}", err.Message);
                return 0;
            }
        }

        /// <summary>
        /// 選択されている担当者コードを取得する
        /// </summary>
        /// <returns></returns>
        private int GetConstructionPersonCode()
        {
            // Key 0 (the blank entry) means no person filter, and failures also fall back to 0.
            try
            {
                // 選択されている担当者コードを取得する
                return CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue);
            }
            catch (Exception err)
            {
                // エラー出力
                logger.ErrorFormat("システムエラー：{0}", err.Message);
                return 0;
            }
        }

        /// <summary>
        /// 権限にしたがってのコンボボックス初期化
        /// </summary>
        private void InitCombBox()
        {
            // Each branch compares the login user's range with a fixed position in
            // SecurityRangeList, and the INDEX_ values below are those positions. A range that
            // matches none of them leaves the designer layout untouched.
            try
            {
                // 一般権限の場合
                int INDEX_IP = 0;
                // 部署権限の場合
                int INDEX_DP = 1;
                // 会社権限の場合
                int INDEX_CP = 2;
                // グループ権限の場合
                int INDEX_GP = 3;

                // 管理者の場合は全てを表示させる
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    // The administrator check comes first, so it takes precedence over any range
                    // the administrator account also has.
                    DispAllCombBoxControl(true);
                }
                // 一般権限
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[INDEX_IP].Key)
                {
                    DispAllCombBoxControl(true);
                }
                // 部署権限
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[INDEX_DP].Key)
                {
                    DispAllCombBoxControl(true);
                }
                // 会社権限
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[INDEX_CP].Key)
                {
                    // Company range keeps the person filter but hides the department filter and
                    // shifts the remaining controls left.
                    NonDispDepCombBox();
                }
                // グループ権限
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[INDEX_GP].Key)
                {
                    // Group range hides both radio buttons and both filters. GetPersonString then
                    // adds no person condition, because radioButton1 is not visible.
                    DispAllCombBoxControl(false);
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 会社権限の設定
        /// </summary>
        private void NonDispDepCombBox()
        {
            try
            {
                // The label is hidden, but its Location is still read below as the left edge to
                // move the other controls to.
                this.label2.Visible = false;
                this.cmbDepartment.Visible = false;

                // ラジオボタンの現在位置
                Point before1 = this.radioButton1.Location;
                Point before2 = this.radioButton2.Location;

                // ラジオボタンの位置を部署ラベルの左位置にする
                before1.X = this.label2.Location.X;
                // Only X changes, so the two radio buttons stay stacked at their own heights.
                before2.X = this.label2.Location.X;

                // ラジオボタンの決定
                this.radioButton1.Location = before1;
                this.radioButton2.Location = before2;

                // ラベル初期位置
                Point after1 = this.label3.Location;

                // ラジオボタンの右にラベルを配置する
                after1.X = before1.X + this.radioButton1.Width + 10;

                // ラベルの決定
                this.label3.Location = after1;

                // ラベルの右にコンボボックスを配置する
                Point after2 = this.cmbConstructionPerson.Location;
                // With the designer sizes, label2 at X 294 and a radio width of 77 put label3 at
                // 294 + 77 + 10 = 381. A label width of 120 then puts the combo at 381 + 120 + 10
                // = 511.
                after2.X = this.label3.Location.X + this.label3.Width + 10;
                this.cmbConstructionPerson.Location = after2;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 部署・担当者選択コントロールの表示設定
        /// </summary>
        /// <param name="bDsp">表示する場合はtrue、表示させない場合はfalse</param>
        private void DispAllCombBoxControl(bool bDsp)
        {
            try
            {
                // All six controls share one visibility flag. The grid's department and person
                // conditions depend on what is visible and checked.
                this.radioButton1.Visible = bDsp;
                this.radioButton2.Visible = bDsp;
                this.label2.Visible = bDsp;
                this.cmbDepartment.Visible = bDsp;
                this.label3.Visible = bDsp;
                this.cmbConstructionPerson.Visible = bDsp;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        /// <summary>
        /// 部署のコンボボックスにセット
        /// </summary>
        private void SetcmbDepartment()
        {
            // データ構造体
            IOMDepartment clsIO = new IOMDepartment();

            // The current selection is read before the list is cleared, so it can be put back
            // after the refill.
            try
            {
                // 変更前の値を保持しておく
                int nBeforeValue = CommonMotions.cnvInt(this.cmbDepartment.SelectedValue);

                // 営業期を取得
                int nOpeningValue = (int)this.numUDConstPro.Value;

                // SQL
                StringBuilder strSQL = new StringBuilder();
                // The query is built for the period shown in numUDConstPro, so changing the period
                // changes which departments are offered.
                CommonMotions.CreateDepCombBoxSQL(ref strSQL, nOpeningValue, true, false, true);

                // データ取得
                ArrayList arData = new ArrayList();
                // If the read fails, the combo is left as it was, and the finally block still
                // closes the reader.
                if (!clsIO.ExecuteReader(strSQL.ToString(), ref arData, true))
                {
                    return;
                }

                // Each row arrives as an object array, with the code at index 0 and the name at
                // index 1.
                List<KeyValuePair<int, string>> getList = new List<KeyValuePair<int, string>>();
                // 一番上の部分は空にしておきましょう
                getList.Add(new KeyValuePair<int, string>(0, ""));

                /* 取得データ構造　*/
                foreach (object[] obj in arData)
                {
                    KeyValuePair<int, string> keyValue =
                                    new KeyValuePair<int, string>(CommonMotions.cnvInt(obj[0]), CommonMotions.cnvString(obj[1]));
                    getList.Add(keyValue);
                }

                // Removing before adding keeps exactly one subscription. On the first call from
                // Load nothing is attached and the removal has no effect; on later calls it
                // removes the handler added last time. While the handler is detached, clearing,
                // refilling and reselecting do not trigger SetcmbPersons or DataDisplay.
                this.cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);

                // 全てのコンボボックスアイテム削除
                {
                    // The DataSource is cleared first because a ComboBox does not allow Items to
                    // be changed while a data source is bound.
                    this.cmbDepartment.DataSource = null;
                    this.cmbDepartment.Items.Clear();
                    this.cmbDepartment.Text = "";
                }

                // コンボボックスにデータをセットする
                ComboBoxAction.InitDataSetCombBox(this.cmbDepartment, getList, true);

                // 変更前の値を再選択する
                this.cmbDepartment.SelectedValue = nBeforeValue;
                // The handler is attached again only after the previous value has been reselected.
                this.cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            finally
            {
                clsIO.close();
                clsIO = null;
            }
        }

        /// <summary>
        /// 工事(主任)の担当者をコンボボックスにセット
        /// </summary>
        private void SetcmbPersons()
        {
            // Uses the same rebuild pattern as SetcmbDepartment, applied to the person list for
            // the chosen department.
            IOMPersonInCharge clsIO = new IOMPersonInCharge();

            try
            {
                // 変更前の値を保持しておく
                int nBeforeValue = CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue);

                // 「空」が選択された場合は「担当者」も「空」に変更する
                if (CommonMotions.cnvInt(this.cmbDepartment.SelectedValue) < 1)
                {
                    // With the blank department selected, the person selection is also reset to
                    // blank after the refill.
                    nBeforeValue = 0;
                }

                int nOpeningValue = (int)this.numUDConstPro.Value;
                // 部署を取得
                int nDepartmentCode = GetDepartmentCode();
                // SQL作成
                StringBuilder strSQL = new StringBuilder();
                // The department comes from GetDepartmentCode, so for the rank that reports 0 the
                // list is built with department 0, not the visible selection.
                CommonMotions.CreateManCombBoxSQL(ref strSQL, nOpeningValue, nDepartmentCode, 0, false, false, true);

                // データ取得
                ArrayList arData = new ArrayList();
                if (!clsIO.ExecuteReader(strSQL.ToString(), ref arData, true))
                {
                    return;
                }

                List<KeyValuePair<int, string>> getList = new List<KeyValuePair<int, string>>();
                // 一番上の部分は空にしておきましょう
                getList.Add(new KeyValuePair<int, string>(0, ""));

                // A single master object is filled for each row in turn. Its code and name are
                // copied into the pair before the next row is read.
                PersonInChargeMaster master = new PersonInChargeMaster();
                /* 取得データ構造　*/
                foreach (object[] obj in arData)
                {
                    clsIO.Reader2Struct(obj, ref master);
                    KeyValuePair<int, string> keyValue =
                                    new KeyValuePair<int, string>(master.PersonCode, master.PersonName);
                    getList.Add(keyValue);
                }

                // Detached so that the rebuild does not run SetPerosonToDepartment and
                // DataDisplay. It is attached again after the previous person is reselected.
                this.cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);

                // 全てのコンボボックスアイテム削除
                {
                    this.cmbConstructionPerson.DataSource = null;
                    this.cmbConstructionPerson.Items.Clear();
                    this.cmbConstructionPerson.Text = "";
                }

                // コンボボックスにデータをセットする
                ComboBoxAction.InitDataSetCombBox(this.cmbConstructionPerson, getList, true);

                // 変更前の値を再選択する
                this.cmbConstructionPerson.SelectedValue = nBeforeValue;
                this.cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            finally
            {
                clsIO.close();
                clsIO = null;
            }
        }

        /// <summary>
        /// 指定している社員から正しい部署を引き当てる
        /// </summary>
        /// <returns></returns>
        private bool SetPerosonToDepartment()
        {
            // Returns false when the lookup fails, finds nothing or throws, and the period and
            // person handlers then skip DataDisplay. A return of true lets the caller go on to
            // refresh.
            IOMPersonInCharge clsIO = new IOMPersonInCharge();

            try
            {
                // 選択されている担当者コードを取得する
                int nGetPersonCode = GetConstructionPersonCode();
                // 担当者が未選択の場合は早期リターン
                if (nGetPersonCode < 1)
                {
                    // With no person chosen there is nothing to match, and the caller still
                    // refreshes.
                    return true;
                }

                // 営業期を取得する
                int nOpeningValue = (int)this.numUDConstPro.Value;
                // 部署が選択済みの場合は何もしない
                if (GetDepartmentCode() > 0)
                {
                    // A department that is already selected is kept, even if the person belongs
                    // elsewhere.
                    return true;
                }

                // SQL作成
                StringBuilder strSQL = new StringBuilder();
                // Looks up the person's department for the current period.
                CommonMotions.CreateMan2DepInfoSQL(ref strSQL, nOpeningValue, nGetPersonCode, DateTime.MinValue);

                // データ取得
                ArrayList arData = new ArrayList();
                if (!clsIO.ExecuteReader(strSQL.ToString(), ref arData, true))
                {
                    return false;
                }

                if (arData.Count < 1)
                {
                    return false;
                }

                // 部署情報を取り出す
                object[] obj = (object[])arData[0];
                PersonInChargeMaster master = new PersonInChargeMaster();

                // Only the department code at index 2 of the first returned row is used.
                master.DepartmentCode = CommonMotions.cnvInt(obj[2]);

                // Detached so that selecting the department here does not itself reload persons
                // and refresh the grid. SetcmbPersons below does that reload once, and because the
                // department is now nonzero, the chosen person is kept through the rebuild.
                this.cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);

                // 部署コンボに反映する
                this.cmbDepartment.SelectedValue = master.DepartmentCode;

                this.cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);

                // 担当者コンボの更新
                SetcmbPersons();

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                return false;
            }
            finally
            {
                clsIO.close();
                clsIO = null;
            }
        }
    }
}
